/*
 * Keeps one shared registry of open XtraForm windows, keyed by each form's hash code, so callers
 * can register a form, drop it, and later close every still-registered form at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using NetworkManager.Log;

namespace NetworkManager
{
    class ModalWindowController
    {
        /// <summary>
        /// Maps a form's hash code to the form, so adding the same form twice overwrites its entry
        /// rather than duplicating it.
        /// </summary>
        private Hashtable m_kWindows = new Hashtable();

        // Single shared instance
        private static ModalWindowController m_pInstance;

        // Singleton accessor
        public static ModalWindowController Instance
        {
            get
            {
                if (ModalWindowController.m_pInstance == null)
                {
                    ModalWindowController.m_pInstance = new ModalWindowController();
                }
                // Return instance of this class
                return ModalWindowController.m_pInstance;
            }
        }

        public void AddWindow(XtraForm _kWindow)
        {
            QUARALORTrace.DMsg("ModalWindowController.AddWindow - " + _kWindow.Text);
            m_kWindows[_kWindow.GetHashCode()] = _kWindow;
        }

        public void RemoveWindow(XtraForm _kWindow)
        {
            // Removing a form that is not registered does nothing and logs nothing.
            if (m_kWindows.ContainsKey(_kWindow.GetHashCode()))
            {
                QUARALORTrace.DMsg("ModalWindowController.RemoveWindow - " + _kWindow.Text);
                m_kWindows.Remove(_kWindow.GetHashCode());
            }
        }

        public void CloseModalWindows()
        {
            QUARALORTrace.DMsg("ModalWindowController.CloseModalWindows");
            foreach (XtraForm kWindow in m_kWindows.Values)
            {
                QUARALORTrace.DMsg("ModalWindowController.CloseModalWindows - Closing " + kWindow.Text);

                try
                {
                    // BeginInvoke posts Close to the form's UI thread and returns without waiting,
                    // so forms may still be open when this method returns.
                    kWindow.BeginInvoke(new MethodInvoker(kWindow.Close));
                }
                catch (Exception)
                {
                    // A window without a handle (not yet created or already destroyed) has no
                    // thread to post to; Close then only disposes it.
                    kWindow.Close();
                }
            }
            // Clearing after the loop means later RemoveWindow calls for these forms do nothing.
            m_kWindows.Clear();
        }

    }
}
