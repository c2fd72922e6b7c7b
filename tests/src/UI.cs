using System;
using System.Reflection;
using System.Windows.Forms;
using Controls;
using Data;
using Localization;

namespace Tests
{
    /// <summary>
    /// Drives the program's windows as a person would, from the tests: a fresh base in a fresh
    /// folder, the kernel handed to CommonUI as MainForm does, and actions run on the dialogs
    /// that the code under test opens modally.
    /// </summary>
    public class UI : WorkDir
    {
        public DataManager Data;
        public Translation Translation = new Translation();

        public UI()
        {
            Data = new DataManager();
            IEManager lIEManager = new IEManager(ref Data, ref Translation);
            CommonUI.SetKernel(ref Data, ref Translation, ref lIEManager);
        }

        /// <summary>
        /// Runs iAction once, on the first visible form that iMatch accepts, from the message loop
        /// of the modal dialog that is running then.
        /// </summary>
        public static void OnNext(Func<Form, bool> iMatch, Action<Form> iAction)
        {
            EventHandler lHandler = null;
            lHandler = delegate
            {
                foreach (Form lForm in Application.OpenForms)
                {
                    if (lForm.Visible && iMatch(lForm))
                    {
                        Application.Idle -= lHandler;
                        iAction(lForm);
                        return;
                    }
                }
            };
            Application.Idle += lHandler;
        }

        public static void OnNext<T>(Action<T> iAction) where T : Form
        {
            OnNext(f => f is T, f => iAction((T)f));
        }

        /// <summary>
        /// Closes the next message box, and returns at once.
        /// </summary>
        public static void CloseNextMessageBox()
        {
            OnNext(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
        }

        public static T Find<T>(Control iParent, string iName) where T : Control
        {
            return (T)iParent.Controls.Find(iName, true)[0];
        }

        public static T Field<T>(object iObject, string iName)
        {
            for (Type lType = iObject.GetType(); lType != null; lType = lType.BaseType)
            {
                FieldInfo lField = lType.GetField(iName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (lField != null)
                {
                    return (T)lField.GetValue(iObject);
                }
            }
            throw new MissingFieldException(iObject.GetType().Name, iName);
        }

        public static object Call(object iObject, string iName, params object[] iArgs)
        {
            for (Type lType = iObject.GetType(); lType != null; lType = lType.BaseType)
            {
                foreach (MethodInfo lMethod in lType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (lMethod.Name == iName && lMethod.GetParameters().Length == iArgs.Length)
                    {
                        return lMethod.Invoke(iObject, iArgs);
                    }
                }
            }
            throw new MissingMethodException(iObject.GetType().Name, iName);
        }

        /// <summary>
        /// Clicks a button as its Click handler sees it, whether or not its form is on screen.
        /// </summary>
        public static void Click(Control iParent, string iButton)
        {
            Call(Find<Button>(iParent, iButton), "OnClick", EventArgs.Empty);
        }
    }
}
