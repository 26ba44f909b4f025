/*
 * Implements IAction by keeping everything in fields instead of reading class attributes as
 * BaseAction does. The constructor fixes the name, description, icon, subject type and the default
 * and attributed flags, and Execute hands the subject to the supplied delegate. After
 * construction, only Icon and ActionAttribute can change, through their setters.
 */
using System;
using System.Diagnostics;

namespace Shuriken.Base
{
    /// <summary>
    /// General Action inplementation
    /// </summary>
    public class GeneralAction : IAction
    {
        #region Constructor

        public GeneralAction(string Name, string Description, string Icon, bool defaultaction, bool actionattributed, ActionExecuteDelegate executeActionDelegate, Type subjecttype)
        {
            m_ActionName = Name;
            m_ActionDescription = Description;
            m_ActionIcon = Icon;

            // Trace.Assert only reports a null delegate; the field is still assigned, and Execute
            // then does nothing for that action.
            Trace.Assert(executeActionDelegate != null, "executor received for action " + Name + " is null!");
            m_ExecuteAction = executeActionDelegate;
            m_SubjectType = subjecttype;
            m_DefaultAction = defaultaction;
            m_IsActionAttributed = actionattributed;
        }
        #endregion

        /// <summary>
        /// Invoke executor delegate to execute action with specified subject
        /// </summary>
        /// <param name="subject">Subject instance</param>
        public void Execute(ISubject subject)
        {
            // The null check keeps an action built with a null delegate from throwing when
            // executed; the call is simply skipped.
            if (m_ExecuteAction != null)
                m_ExecuteAction(subject);
        }

        /// <summary>
        /// Deligate to check can the action be executed on specified subject.
        /// </summary>
        /// <param name="subject">Subject instance</param>
        public bool CanExecuteOn(ISubject subject)
        {
            // The subject is not checked, so callers get true even when it is not an instance of
            // SubjectType.
            return true;
        }


        #region Properties
        public Type SubjectType
        {
            get { return m_SubjectType; }
        }
        public bool IsDefault
        {
            get { return m_DefaultAction; }
        }
        public string ActionAttribute
        {
            get { return m_ActionAttribute; }
            set { m_ActionAttribute = value; }
        }
        public bool IsAttributed
        {
            get { return m_IsActionAttributed; }
        }
        #endregion
        #region IObject members

        public string Name
        {
            get { return m_ActionName; }
        }
        public string Description
        {
            get { return m_ActionDescription; }
        }
        public string Icon
        {
            get { return m_ActionIcon; }
            set { m_ActionIcon = value; }
        }
        #endregion

        #region Private Members

        string m_ActionName;
        string m_ActionDescription;
        string m_ActionIcon;

        ActionExecuteDelegate m_ExecuteAction;
        Type m_SubjectType=null;

        bool m_DefaultAction;
        /// <summary>
        /// Unlike BaseAction, which always returns an empty string, this value can be set per
        /// instance and stays null until set.
        /// </summary>
        string m_ActionAttribute;
        bool m_IsActionAttributed;
        #endregion
    }
}
