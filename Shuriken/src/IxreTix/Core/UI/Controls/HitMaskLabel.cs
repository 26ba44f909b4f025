/*
 * Shows a label whose matched characters, given as a set of index ranges, are highlighted. Setting
 * HitMask splits the current Text into plain and matched pieces with CreatePieceList. Each matched
 * piece becomes a disabled link, so those characters draw in HighlightColor while the rest stays
 * plain text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Shuriken.Core.Ranking;


namespace Shuriken.Core.UI.Controls
{
    public class HitMaskLabel : LinkLabel
    {
        #region Member(s)

        private MutableIndexSet m_hitMask;

        #endregion

        #region Constructor

        public HitMaskLabel()
        {
            // Clears the default link that spans the whole text, so only hit-mask ranges become
            // links.
            this.LinkArea = new LinkArea(0, 0);
            this.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.LinkColor = Color.Black;
        }

        #endregion

        #region Properties

        public Color HighlightColor
        {
            // Disabled links are drawn in DisabledLinkColor, and every hit-mask link is disabled,
            // so this color serves as the highlight color.
            get { return this.DisabledLinkColor; }
            set { this.DisabledLinkColor = value; }
        }

        public MutableIndexSet HitMask
        {
            get { return m_hitMask; }
            set { ChangeHitMask(value); }
        }
        
        #endregion

        /// <summary>
        /// Links are built from Text as it is at this moment, so set Text before HitMask; a null
        /// mask becomes an empty set and removes all highlights.
        /// </summary>
        private void ChangeHitMask(MutableIndexSet hitMask)
        {
            if (hitMask == null)
            {
                m_hitMask = new MutableIndexSet();
            }
            else
            {
                m_hitMask = hitMask;
            }
            this.Links.Clear();
            List<Range> ranges = m_hitMask.GetRanges();
            List<Piece> pieces = CreatePieceList(this.Text, ranges);
            int index;
            for (int i = 0; i < pieces.Count; i++)
            {
                if (pieces[i].IsLink)
                {
                    index = this.Links.Add(new LinkLabel.Link(pieces[i].Location, pieces[i].Length));
                    // A disabled link cannot be clicked and is painted in the highlight color.
                    this.Links[index].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Alternates gap and match pieces in range order. For example, "notepad" with ranges (0,1)
        /// and (3,2) gives match (0,1), gap (1,2), match (3,2) and gap (5,2), each as (location,
        /// length).
        /// </summary>
        private List<Piece> CreatePieceList(string text, List<Range> ranges)
        {
            List<Piece> pieces = new List<Piece>() ;
            Range range, raLast;
            int start = 0;
            for (int i = 0; i < ranges.Count; i++)
            {
                range = ranges[i];
                if (start != range.Location)
                {
                    raLast = new Range(start, range.Location - start);
                    pieces.Add(new Piece(raLast, text, false));
                    start = range.Location;
                }
                pieces.Add(new Piece(range, text, true));
                start = range.Location + range.Length;
            }
            // Adds the unmatched text that follows the last range.
            if (start < text.Length)
            {
                raLast = new Range(start, text.Length - start);
                pieces.Add(new Piece(raLast, text, false));
            }

            return pieces;

        }

        /// <summary>
        /// Override LinkLiable.PreProcessMessage function because it raises LinkClick event when Enter key is pressed;
        /// and we do not need enter key as link
        /// </summary>
        /// <param name="msg">keyboard messages</param>
        /// <returns>false if enter key is pressed</returns>
        public override bool PreProcessMessage(ref Message msg)
        {
            bool returnValue = base.PreProcessMessage(ref msg);
            // Message 0x100 is WM_KEYDOWN. Returning false lets the Enter key pass on without
            // raising a link click.
            if (msg.Msg == 0x100 && (int)msg.WParam == (int)Keys.Enter)
                return false;
            else
                return returnValue;
        }
    }
}
