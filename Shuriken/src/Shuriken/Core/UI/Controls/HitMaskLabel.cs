/*
 * Shows text with the characters picked out by a MutableIndexSet drawn as underlined, disabled
 * links, so they appear in HighlightColor while the rest of the text stays black. Setting HitMask
 * splits the current Text into alternating plain and link pieces from the set's ranges, and turns
 * each link piece into a LinkLabel link. The label refuses selection and lets the Enter key pass
 * on, so it serves only as a display.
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
        private MutableIndexSet m_hitMask;

        public HitMaskLabel()
        {
            // An empty link area leaves no link until a hit mask is set.
            this.LinkArea = new LinkArea(0, 0);
            this.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.LinkColor = Color.Black;
        }

        /// <summary>
        /// Disabled links are drawn in DisabledLinkColor, and every hit link is disabled, so this
        /// color is the highlight.
        /// </summary>
        public Color HighlightColor
        {
            get
            {
                return this.DisabledLinkColor;
            }
            set
            {
                this.DisabledLinkColor = value;
            }
        }

        public MutableIndexSet HitMask
        {
            get
            {
                return m_hitMask;
            }
            set
            {
                this.ChangeHitMask(value);
            }
        }

        private void ChangeHitMask(MutableIndexSet hitMask)
        {
            // A null mask is replaced by an empty set, which clears all highlighting.
            if (hitMask == null)
                m_hitMask = new MutableIndexSet();
            else
                m_hitMask = hitMask;
            this.Links.Clear();
            List<Range> RangeList = m_hitMask.GetRanges();
            // Pieces are cut from Text as it is now, so Text must be set before the mask.
            List<Piece> PieceList = CreatePieceList(this.Text, RangeList);
            for (int i = 0; i < PieceList.Count; i++)
            {
                if (PieceList[i].IsLink)
                {
                    int index = base.Links.Add(
                        new LinkLabel.Link(
                            PieceList[i].Location,
                            PieceList[i].Length
                            )
                        );
                    // Disabling the link gives it the highlight color, and a disabled link does
                    // not respond to clicks.
                    base.Links[index].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Fills the gaps between ranges with plain pieces. The ranges must be ascending and lie
        /// inside the text, or Substring throws. For "abcdef" with ranges (1,2) and (4,1), the
        /// pieces are plain "a", link "bc", plain "d", link "e" and plain "f".
        /// </summary>
        private List<Piece> CreatePieceList(string text, List<Range> ranges)
        {
            List<Piece> pieces = new List<Piece>();
            Range NextRange, PieceRange;
            int NextLocation = 0;
            for (int Index = 0; Index < ranges.Count; Index++)
            {
                NextRange = ranges[Index];
                if (NextLocation != NextRange.Location)
                {
                    PieceRange = new Range(
                NextLocation,
                NextRange.Location - NextLocation
                );
                    pieces.Add(new Piece(PieceRange, text, false));
                    NextLocation = NextRange.Location;
                }
                pieces.Add(
                    new Piece(NextRange, text, true)
                    );
                NextLocation = NextRange.Location + NextRange.Length;
            }
            // Text after the last range becomes one trailing plain piece. An empty range list
            // yields one plain piece for the whole text, or none when the text is empty.
            if (NextLocation < text.Length)
            {
                PieceRange = new Range(
                    NextLocation,
                    text.Length - NextLocation
                    );
                pieces.Add(
                    new Piece(PieceRange, text, false)
                    );
            }
            return pieces;
        }

        /// <summary>
        /// The label never takes the selection: its links are disabled, and under Mono selecting a
        /// label without a focusable link recurses without end.
        /// </summary>
        protected override void Select(bool directed, bool forward)
        {
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            bool returnValue = base.PreProcessMessage(ref msg);
                // After the base handling, a message with code 0x100 whose WParam is Enter is
                // reported as not preprocessed, so it goes on to the normal key handling.
                if (msg.Msg == 0x100)
                {
                    if ((int)msg.WParam == (int)Keys.Enter)
                    {
                        return false;
                    }
                }

           return returnValue; 
        }
    }

    public class Piece
    {
        private int m_Length;
        public int Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }
        private int m_Location;
        public int Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        private string m_Text;
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        private bool m_IsLink;
        public bool IsLink
        {
            get { return m_IsLink; }
            set { m_IsLink = value; }
        }
        public Range Range
        {
            // Built fresh on each read from Location and Length.
            get { return new Range(this.m_Location, this.m_Length); }
        }

        private System.Drawing.Region m_TextRegion;
        public System.Drawing.Region TextRegion
        {
            get { return m_TextRegion; }
            set { m_TextRegion = value; }
        }
        public Piece(Range r, string fullText, bool IsLink)
        {
            this.m_Location = r.Location;
            this.m_Length = r.Length;
            this.m_IsLink = IsLink;
            // Text holds this piece's own substring of the full text.
            this.m_Text = fullText.Substring(m_Location, m_Length);
        }
    }
}
