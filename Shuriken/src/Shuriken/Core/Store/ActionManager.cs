/*
 * Keeps the actions that can be offered for a subject. PluginActionManager holds a flat list of
 * plugin actions and picks those whose CanExecuteOn accepts the subject. ActionManager keeps one
 * ordered list per subject type and fills it lazily: the first lookup for a type registers it and
 * its IStoreItem base types, builds an instance through its parameterless constructor, and lets
 * that instance copy its parent's actions and add its own. Lookups for a subject return the type's
 * actions followed by the matching plugin actions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Shuriken.Base;
using System.Reflection;

namespace Shuriken.Core.Store
{
    public class PluginActionManager
    {
        /// <summary>
        /// Filled on the first read of DefaultInstance; all later reads return this object.
        /// </summary>
        public static PluginActionManager m_default;
        public static PluginActionManager DefaultInstance
        {
            get
            {
                if (m_default == null)
                { 
                    m_default = new PluginActionManager();
                }
                return m_default;
            }
        }

        public void AddAction(IAction action)
        {
            m_actionList.Add(action);
        }

        /// <summary>
        /// Returns a new list on each call, keeping the order in which actions were added.
        /// </summary>
        public List<IAction> GetListOfActions(ISubject subject)
        {
            List<IAction> actionList = new List<IAction>();
            foreach (IAction action in m_actionList)
            {
                if (action.CanExecuteOn(subject))
                {
                    actionList.Add(action);
                }
            }

            return actionList;
        }
		
        /// <summary>
        /// Unfiltered; GetListOfActions checks every entry against the subject.
        /// </summary>
        public List<IAction> m_actionList = new List<IAction>();
    }

    public class ActionManager
    {
        /// <summary>
        /// Per subject type, the actions in offer order; RegisterAction puts new default actions at
        /// the front.
        /// </summary>
        Dictionary<Type, List<IAction>> m_actionList = new Dictionary<Type, List<IAction>>();
        /// <summary>
        /// A key is present once a type is registered; its value turns true only after an instance
        /// of the type has registered its actions.
        /// </summary>
        Dictionary<Type, bool> m_typeRegistry = new Dictionary<Type, bool>();

        static ActionManager m_default;

        public static ActionManager GetDefaultInstance()
        {
            if (m_default == null)
            {
                m_default = new ActionManager();
            }
            return m_default;
        }

        /// <summary>
        /// New dictionaries make every type count as unregistered, so the next lookup runs action
        /// registration again.
        /// </summary>
        public void ResetActions()
        {
            m_actionList = new Dictionary<Type, List<IAction>>();
            m_typeRegistry = new Dictionary<Type, bool>();
        }

        /// <summary>
        /// GetInterfaces also lists interfaces inherited from base classes, so any subclass of an
        /// IStoreItem class passes.
        /// </summary>
        public bool IsStoreItemInterfaceImplemented(Type type)
        {
            Type[] types = type.GetInterfaces();
            foreach (Type _type in types)
            {
                if (_type.Equals(typeof(IStoreItem)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the type with its flag false, then walks up through base types that still implement
        /// IStoreItem, so each such ancestor gets an entry. An already registered type is left as
        /// it is.
        /// </summary>
        public void RegisterSubjectType(Type type)
        {
			// if type does not have interface of StoreItem, get out of here!
            if (!IsStoreItemInterfaceImplemented(type))
            {
                throw new SubjectRegistrationException("Type needs to implement IStoreItem to be allowed to register!");
            }

			
            if (!m_typeRegistry.ContainsKey(type))
            {
                m_typeRegistry.Add(type, false);
				
                Type baseType = type.BaseType;
                if (IsStoreItemInterfaceImplemented(baseType) && !m_typeRegistry.ContainsKey(baseType))
                {
                    RegisterSubjectType(baseType);
                }
            }
        }

        public bool IsSubjectTypeRegistered(Type type)
        {
            return m_typeRegistry.ContainsKey(type);
        }

        /// <summary>
        /// Unregistered types count as not done.
        /// </summary>
        bool IsActionRegistrationDone(Type type)
        {
            bool isRegistrationDone;

            if (m_typeRegistry.TryGetValue(type, out isRegistrationDone))
            {
                return isRegistrationDone;
            }
            
            return false;
        }

        /// <summary>
        /// Registration runs once per type, and base types are finished first, so when the new
        /// instance calls RegisterParentActions the parent's list is already complete. Types
        /// without IStoreItem get no registration here and only have actions added directly through
        /// RegisterAction. The recursion stops at a type that does not implement IStoreItem, at an
        /// abstract one, or at one already done.
        /// </summary>
        void SafeRegisterActionsForSubject(Type type)
        {
            if (!IsSubjectTypeRegistered(type))
            {
                // Switch to StoreItem registration only if it implements
                // IStoreItem
                if (IsStoreItemInterfaceImplemented(type))
                {
                    RegisterSubjectType(type);
                }
            }

            // Dont allow any other registration other that IStoreItem
            if (!IsStoreItemInterfaceImplemented(type))
            {
                return;
            }

            Debug.Assert(IsSubjectTypeRegistered(type));

			
            // An abstract type (BaseStoreItem) has no instance to register its actions.
            if (!IsActionRegistrationDone(type) && !type.IsAbstract)
			// if it is not registered yet, do all below; otherwise, exit and do nothing
            {

                Type baseType = type.BaseType;
				
                SafeRegisterActionsForSubject(baseType);
				
				
                // The instance exists only to run its registration methods and is not kept.
                ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
                IStoreItem storeItem = (IStoreItem)constructor.Invoke(new object[] { });
				
                // Parent actions come first, so actions from RegisterActions with the same name
                // replace the inherited ones in place.
                storeItem.RegisterParentActions();
                storeItem.RegisterActions();

                // Remove then Add sets the flag to true, and only after both registration calls
                // have returned.
                m_typeRegistry.Remove(type);
                m_typeRegistry.Add(type, true);
            }
        }

        /// <summary>
        /// An action whose name is already in the type's list replaces that entry at the same
        /// position. A new default action goes to the front unless the list is empty; others are
        /// appended. Example: with [Reveal], adding default Open gives [Open, Reveal], and adding
        /// another Reveal then replaces index 1.
        /// </summary>
        public void RegisterAction(Type typeOfSubject, IAction action)
        {
            if (!m_actionList.ContainsKey(typeOfSubject))
            {
                m_actionList.Add(typeOfSubject, new List<IAction>());
            }

            for (int i = 0; i < m_actionList[typeOfSubject].Count; i ++)
            {
                if (m_actionList[typeOfSubject][i].Name == action.Name)
                {
                    m_actionList[typeOfSubject][i] = action;
                    return;
                }
            }

            if (action.IsDefault && m_actionList[typeOfSubject].Count > 0)
            {
                m_actionList[typeOfSubject].Insert(0, action);
            }
            else
            {
                m_actionList[typeOfSubject].Add(action);
            }
        }

        public void RegisterActions(Type typeOfSubject, List<IAction> listOfActions)
        {
            foreach (IAction action in listOfActions)
            {
                RegisterAction(typeOfSubject, action);
            }
        }

        /// <summary>
        /// Appends to the caller's list without clearing it; a type with no actions adds nothing.
        /// </summary>
        public void GetListOfActions(Type typeOfSubject, List<IAction> actionList)
        {
            // make sure actions for the type are registered.
            SafeRegisterActionsForSubject(typeOfSubject);

            if (m_actionList.ContainsKey(typeOfSubject))
            {
                actionList.AddRange(m_actionList[typeOfSubject]);
				// adds list of actions to the current list...
            }

        }

        /// <summary>
        /// Type actions come before plugin actions in the result.
        /// </summary>
        public void GetListOfActions(ISubject subject, List<IAction> actionList)
        {
            // Null means empty list!
            // At least the caller will be able to query the return status.
            if (subject == null)
            {
                return;
            }

            List<IAction> internalActionList = new List<IAction>();
            GetListOfActions(subject.GetType(), internalActionList);

            List<IAction> pluginActionList =
                        PluginActionManager.DefaultInstance.GetListOfActions(subject);

            actionList.AddRange(internalActionList);
            actionList.AddRange(pluginActionList);
        }

        /// <summary>
        /// Runs registration for the type if needed and returns the first action with exactly that
        /// name, or null.
        /// </summary>
        public IAction GetActionByName(Type typeOfSubject, string name)
        {
            List<IAction> actionList = new List<IAction>();
            GetListOfActions(typeOfSubject, actionList);

            foreach (IAction action in actionList)
            {
                if (action.Name.Equals(name))
                {
                    return action;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true whenever the type has a list, whether or not the action was in it.
        /// </summary>
        public bool RemoveAction(Type typeOfSubject, IAction action)
        {
            if (m_actionList.ContainsKey(typeOfSubject) && m_actionList[typeOfSubject] != null)
            {
                List<IAction> actionList = m_actionList[typeOfSubject];
                actionList.Remove(action);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns right after the first removal, so the foreach does not continue over the list it
        /// just changed; names are unique per type because RegisterAction replaces by name.
        /// </summary>
        public bool RemoveAction(Type typeOfSubject, string actionName)
        {
            if (m_actionList.ContainsKey(typeOfSubject) && m_actionList[typeOfSubject] != null)
            {
                foreach (IAction action in m_actionList[typeOfSubject])
                {
                     if (action.Name.Equals(actionName))
                     {
                         return RemoveAction(typeOfSubject, action);
                     }
                }
            }

            return false;
        }

        
        /// <summary>
        /// Returns the first default action in list order, which RegisterAction keeps near the
        /// front. It throws a plain Exception naming the type when none is registered. Plugin
        /// actions are not consulted.
        /// </summary>
        public IAction GetDefaultAction(Type typeOfSubject) 
        {
            List<IAction> actionList = new List<IAction>();
            GetListOfActions(typeOfSubject, actionList);

            foreach (IAction action in actionList)
            {
                if (action.IsDefault)
                {
                    return action;
                }
            }

            throw new Exception ("No default action registered for type : " + typeOfSubject.ToString());
        }

    }

}
