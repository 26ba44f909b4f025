/*
 * Subject that wraps a piece of text: its Name is the text, its Description is empty, and it
 * offers no actions. Every instance starts with the system image for ".txt" files as its icon.
 */
using System.Collections.Generic;
using Shuriken.Base;
using Shuriken.Core.Shell;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{
    public class QNTextSubject : ITextSubject
    {
        #region ITextSubject Members

        string m_text;
        
        public string Text
        {
            get { return m_text;}
            set { m_text = value;}
        }

        #endregion

        #region ISubject Members

        /// <summary>
        /// A new empty list on every call, so no actions are offered.
        /// </summary>
        public List<IAction> GetListOfActions()
        {
            return new List<IAction>();
        }

        #endregion
        #region IObject Members

        public string Name
        {
            get { return Text ; }
        }

        public string Description
        {
            get { return string.Empty; }
        }

        static string m_SystemImageIndex;

        /// <summary>
        /// Runs once for the type: it looks up the shell's image index for ".txt" and turns it into
        /// an ImageStore key that every constructor then copies.
        /// </summary>
        static QNTextSubject()
        {
			int index = ShellManager.Instance.GetImageIndexForExtension(".txt");
			m_SystemImageIndex = ImageStore.AddSystemImageListIndex(index);
        }

        public QNTextSubject()
        {
            m_Icon = m_SystemImageIndex;
        }

        /// <summary>
        /// Per instance, so one subject's icon can be replaced without affecting others.
        /// </summary>
        string m_Icon;
        public string Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                m_Icon = value;
            }
        }

        #endregion
    }
}
