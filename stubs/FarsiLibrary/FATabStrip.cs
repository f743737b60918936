// Stand-in for FarsiLibrary.Win's tab strip (FATabStrip, FATabStripItem), which no package registry
// serves: only the members menuScreen calls, over the Windows Forms TabControl and TabPage.
using System.ComponentModel;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStrip : TabControl, ISupportInitialize
    {
        public void AddTab(FATabStripItem item)
        {
            TabPages.Add(item);
        }

        public FATabStripItem SelectedItem
        {
            get { return (FATabStripItem)SelectedTab; }
            set { SelectedTab = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FATabStripItem : TabPage
    {
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
