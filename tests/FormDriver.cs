using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SYVEZA.Tests
{
    /// <summary>
    /// Drives a form as a user does, without showing it: reads its controls and calls its event
    /// handlers. Message boxes shown meanwhile are closed and their texts kept in Messages.
    /// </summary>
    public class FormDriver
    {
        private readonly object form;
        public List<string> Messages = new List<string>();

        /// <summary>The answer given to a question.</summary>
        public static DialogResult Answer = DialogResult.Yes;

        public FormDriver(object form)
        {
            this.form = form;
        }

        public Form Form
        {
            get { return (Form)form; }
        }

        public T Get<T>(string strField)
        {
            return (T)Field(form.GetType(), strField).GetValue(form);
        }

        private static FieldInfo Field(Type type, string strField)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls handler(sender, e), keeping the texts of the message boxes it shows; other dialogs
        /// it opens are handed to onDialog.
        /// </summary>
        public void Click(string strHandler, Action<Form> onDialog = null, EventArgs e = null)
        {
            Messages.AddRange(CloseMessageBoxes(() => form.GetType().GetMethod(strHandler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { null, e ?? EventArgs.Empty }), onDialog));
        }

        public static void PerformClick(Form dialog, string strButton)
        {
            ((Button)dialog.Controls.Find(strButton, true)[0]).PerformClick();
        }

        /// <summary>
        /// Runs action, answering each message box it shows and handing each other dialog once to
        /// onDialog; returns the message boxes' texts.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action, Action<Form> onDialog = null)
        {
            List<string> arrTexts = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (open.Modal && onDialog != null && open.GetType().Name != "MessageBoxForm" && handled.Add(open))
                    {
                        // Run after this tick, so that the dialogs it opens get ticks of their own.
                        open.BeginInvoke(onDialog, open);
                    }
                    else if (open.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = Field(open.GetType(), "msgbox_text");
                        arrTexts.Add(text != null ? (string)text.GetValue(open) : open.Text);
                        // Answers a question with Answer; closes any other message.
                        open.DialogResult = Answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return arrTexts;
        }
    }
}
