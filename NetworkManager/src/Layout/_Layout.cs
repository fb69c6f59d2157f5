using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NetworkManager.Layout
{
    /// <summary>
    /// Hosts one page at a time. Navigate slides a new page in over the current one; Return closes
    /// the current page and shows the previous one. InActivate is raised whenever the current page
    /// is left. The frame, where it is an IChrome, is told of each change of page.
    /// </summary>
    public class _Layout : UserControl, ITransitionTarget
    {
        private Stack<Control> m_kPages = new Stack<Control>();

        public event EventHandler InActivate;

        public void Navigate(Control _kPage, object _kArgs)
        {
            Control kPrevious = null;
            if (m_kPages.Count > 0)
            {
                InActivate?.Invoke(this, EventArgs.Empty);
                kPrevious = m_kPages.Peek();
            }

            Form kForm = _kPage as Form;
            if (kForm != null)
            {
                kForm.TopLevel = false;
                kForm.FormBorderStyle = FormBorderStyle.None;
            }
            _kPage.Bounds = new Rectangle(Width, 0, Width, Height);
            _kPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(_kPage);
            _kPage.BringToFront();
            _kPage.Visible = true;
            m_kPages.Push(_kPage);

            IInitialize kInit = _kPage as IInitialize;
            if (kInit != null)
            {
                kInit.Initialize(_kArgs);
            }

            new Transition(_kPage, Width, 0).Start(this);
            (ParentForm as IChrome)?.Navigate(kPrevious);
        }

        public void Return()
        {
            if (m_kPages.Count < 2)
            {
                return;
            }

            InActivate?.Invoke(this, EventArgs.Empty);

            Control kPage = m_kPages.Pop();
            Form kForm = kPage as Form;
            if (kForm != null)
            {
                kForm.Close();
            }
            Controls.Remove(kPage);
            kPage.Dispose();

            Control kPrevious = m_kPages.Peek();
            kPrevious.Bounds = ClientRectangle;
            kPrevious.Visible = true;
            (ParentForm as IChrome)?.Navigate(kPage);
        }

        void ITransitionTarget.OnStart(Transition _kTransition)
        {
        }

        void ITransitionTarget.OnChanged(Transition _kTransition)
        {
            Control kPage = (Control)_kTransition.Target;
            // A page returned from while it was still sliding in is no longer moved.
            if (kPage.Parent == this)
            {
                kPage.Left = (int)_kTransition.Value;
            }
        }

        void ITransitionTarget.OnCompleted(Transition _kTransition)
        {
            Control kPage = (Control)_kTransition.Target;
            if (kPage.Parent != this)
            {
                return;
            }
            kPage.Bounds = ClientRectangle;

            // The page slid in over the one before, which is hidden until Return shows it again.
            foreach (Control kOther in m_kPages)
            {
                if (kOther != kPage)
                {
                    kOther.Visible = false;
                }
            }

            IInitialize kInit = kPage as IInitialize;
            if (kInit != null)
            {
                kInit.OnTransitioned();
            }
        }
    }
}
