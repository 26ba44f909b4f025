/*
 * Wraps a plain string as a store item: the string serves as the item's Name, its Description is
 * empty and its Rank is fixed at zero. RegisterActions registers the Large Text action, which
 * calls ActionLargeText on this item to show the text in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

using System.Runtime;
using System.CodeDom.Compiler;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;



using Shuriken.Core.Ranking;
using Shuriken.Core.Store.Sources;
using Shuriken.Actions;

using Ascend;
using Ascend.Windows.Forms;


namespace Shuriken.Core.Store.Items
{
	public class TextItem : BaseStoreItem
	{
		/// <summary>
		/// Backing text, also returned by Name, so Name and Text always match.
		/// </summary>
		string m_Text;
		
		
		/// <summary>
		/// Delegates with an empty string so the icon setup in the other constructor still runs.
		/// </summary>
		public TextItem()
			:
			this(string.Empty)
		{
		}
		
		public TextItem(string text)
		{
			// Runs on every construction: DEFAULT_IMAGE is reassigned from the DefaultApp resource
			// only when that resource is non-null, otherwise it is left unchanged.
			System.Drawing.Icon defaultapp = Shuriken.Core.Properties.Resources.DefaultApp;
			if(defaultapp != null)
				DEFAULT_IMAGE = StoreIcon(defaultapp);
			
			m_Text = text;
		
		}
		
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
		
		
        public override IStore Store
        {
            // Not tied to any store: the getter returns null and the setter discards its value.
            get { return null; }
            set {  }
        }

        public override void ExecuteDefaultAction()
        {
            throw new Exception("The method or operation is not implemented.");
        }
		
		
		#region BaseStorableObject members
		/// <summary>
		/// Gets the Name of the item [From IBaseStorableObject]
		/// </summary>
		public override string Name
		{
			get { return m_Text; }
		}
		
		/// <summary>
		/// Rank of the item [From IBaseStorableObject]
		/// </summary>
		public override double Rank
		{
			// Rank stays zero; assignments are ignored.
			get { return 0; }
			set {}
		}
		
		/// <summary>
		/// Hitmask of the item [From IBaseStorableObject]
		/// </summary>
		public override MutableIndexSet HitMask
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}
		
		public override string Description
		{
			get { return string.Empty; }
		}
		
		public override string Icon
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
		#endregion // End of BaseStorableObject members
		#region Overrides

        public override void RegisterActions()
        {
            // Creates and registers a new Large Text action on each call.
            TextItemLargeTextAction largetext = new TextItemLargeTextAction();
            largetext.RegisterAction();
        }
		#region Text Actions
        
        internal void ActionLargeText()
        {
            // Called from TextItemLargeTextAction.Execute.
            MessageBox.Show(Text);
        }
		#endregion // End of Actions
        #endregion // End of Overrides
		
	}
}
