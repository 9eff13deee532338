/*
 * Test helpers drive WinForms screens from outside. They read fields by name through the class
 * hierarchy, invoke members by name, pump the message loop, and auto-answer dialogs that open
 * during an action. The assembly attribute runs tests one at a time, because dialog answering
 * scans every open form in the process and parallel tests could catch each other's windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// 画面の部品を名前で取り出し、メッセージボックスに答える
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Instance members only, both private and public. Static fields and methods are not found.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            // Walks up the base types, because a private field declared in a base class is not
            // returned by the derived type's GetField.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Flags);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>ms ミリ秒の間、メッセージを処理する</summary>
        public static void Pump(int ms)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < ms)
            {
                // Busy-waits while handling messages, so timers and UI events can run during the
                // wait.
                Application.DoEvents();
            }
        }

        public static object Call(object target, string name, params object[] args)
        {
            // Picks the first method with a matching name and argument count. Overloads that share
            // a count are not told apart, and no match makes First throw.
            MethodInfo m = target.GetType().GetMethods(Flags).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the inner exception, so tests see the method's own exception type
                // rather than TargetInvocationException.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// action の間に開いたメッセージボックスを answer で閉じ、その見出しを返す。
        /// それ以外のダイアログは onDialog に渡す
        /// </summary>
        public static List<string> AnswerMessageBoxes(DialogResult answer, Action action, Action<Form> onDialog = null)
        {
            var captions = new List<string>();
            var handled = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread only while messages are pumped, such as
            // inside a dialog's modal loop started by the action.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => (f.Modal || f.GetType().Name.Contains("MessageBox")) && !handled.Contains(f)).ToList())
                    {
                        // The handled set keeps each form to one answer or callback. A form can
                        // still be open on the next tick, before its modal loop sees the
                        // DialogResult.
                        handled.Add(form);
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            captions.Add(form.Text);
                            // Setting DialogResult on a modal form ends its modal loop with that
                            // answer.
                            form.DialogResult = answer;
                        }
                        else if (onDialog != null)
                        {
                            onDialog(form);
                        }
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }
    }
}
