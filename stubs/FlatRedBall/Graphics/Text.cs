// Stand-in for the FlatRedBall engine: Text (nothing is drawn; its size is estimated from the characters).
using System.Collections.Generic;

namespace FlatRedBall.Graphics
{
    public class Text : PositionedObject, IVisible
    {
        // Every character counts as this many times Scale wide (about an average glyph, since
        // Scale is half the height of a line).
        const float GlyphWidthPerScale = 1;

        float mAlpha = 1;
        float mRed = 1;
        float mGreen = 1;
        float mBlue = 1;

        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        public string DisplayText { get; set; }

        public BitmapFont Font { get; set; }

        /// <summary>Half the height of a line of letters.</summary>
        public float Scale { get; set; } = 1;

        public float Spacing { get; set; } = 1;

        /// <summary>Distance from one line to the next.</summary>
        public float NewLineDistance { get; set; } = 1.5f;

        public float ScaleVelocity { get; set; }
        public float SpacingVelocity { get; set; }

        public float Alpha { get => mAlpha; set => mAlpha = Clamp(value); }
        public float Red { get => mRed; set => mRed = Clamp(value); }
        public float Green { get => mGreen; set => mGreen = Clamp(value); }
        public float Blue { get => mBlue; set => mBlue = Clamp(value); }
        public float RedRate { get; set; }
        public float GreenRate { get; set; }
        public float BlueRate { get; set; }

        public ColorOperation ColorOperation { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Widest a line may be before MaxWidthBehavior applies.</summary>
        public float MaxWidth { get; set; } = float.PositiveInfinity;
        public MaxWidthBehavior MaxWidthBehavior { get; set; }

        public bool AdjustPositionForPixelPerfectDrawing { get; set; }

        /// <summary>Lines as shown: the newlines in DisplayText, plus the breaks that wrapping makes.</summary>
        public int NumberOfLines => GetLines().Count;

        /// <summary>Half the width of the widest line.</summary>
        public float ScaleX
        {
            get
            {
                float widest = 0;
                foreach (var line in GetLines()) widest = System.Math.Max(widest, WidthOf(line));
                if (MaxWidthBehavior == MaxWidthBehavior.Chop) widest = System.Math.Min(widest, MaxWidth);
                return widest / 2;
            }
        }

        /// <summary>Half the height of all the lines.</summary>
        public float ScaleY
        {
            get
            {
                int lineCount = NumberOfLines;
                return lineCount == 0 ? 0 : (Scale * 2 + (lineCount - 1) * NewLineDistance) / 2;
            }
        }

        /// <summary>The X in the middle of the text, whatever its alignment.</summary>
        public float HorizontalCenter => HorizontalAlignment == HorizontalAlignment.Left ? X + ScaleX : X;

        /// <summary>
        /// Each character, space included, counts as Scale wide whatever Font and Spacing hold, so
        /// "abc" at Scale 2 is 6 wide. In FlatRedBall the width comes from the font's glyph widths
        /// and from Spacing.
        /// </summary>
        float WidthOf(string line) => line.Length * Scale * GlyphWidthPerScale;

        List<string> GetLines()
        {
            var lines = new List<string>();
            if (DisplayText == null) return lines;
            bool wraps = MaxWidthBehavior == MaxWidthBehavior.Wrap && !float.IsInfinity(MaxWidth);
            foreach (var paragraph in DisplayText.Replace("\r", "").Split('\n'))
            {
                if (!wraps)
                {
                    lines.Add(paragraph);
                    continue;
                }
                string line = "";
                foreach (var word in paragraph.Split(' '))
                {
                    string longer = line.Length == 0 ? word : line + " " + word;
                    if (line.Length != 0 && WidthOf(longer) > MaxWidth)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                    {
                        line = longer;
                    }
                }
                lines.Add(line);
            }
            return lines;
        }

        protected internal override void TimedActivity(float secondDifference)
        {
            base.TimedActivity(secondDifference);
            if (RedRate != 0) Red += RedRate * secondDifference;
            if (GreenRate != 0) Green += GreenRate * secondDifference;
            if (BlueRate != 0) Blue += BlueRate * secondDifference;
            if (ScaleVelocity != 0) Scale += ScaleVelocity * secondDifference;
            if (SpacingVelocity != 0) Spacing += SpacingVelocity * secondDifference;
        }

        /// <summary>A copy for a cloned scene, not attached and not in the engine.</summary>
        internal Text CloneForScene()
        {
            var clone = CopyPositionedObjectTo(new Text());
            clone.Visible = Visible;
            clone.IgnoresParentVisibility = IgnoresParentVisibility;
            clone.DisplayText = DisplayText;
            clone.Font = Font;
            clone.Scale = Scale;
            clone.Spacing = Spacing;
            clone.NewLineDistance = NewLineDistance;
            clone.ScaleVelocity = ScaleVelocity;
            clone.SpacingVelocity = SpacingVelocity;
            clone.mAlpha = mAlpha;
            clone.mRed = mRed;
            clone.mGreen = mGreen;
            clone.mBlue = mBlue;
            clone.RedRate = RedRate;
            clone.GreenRate = GreenRate;
            clone.BlueRate = BlueRate;
            clone.ColorOperation = ColorOperation;
            clone.HorizontalAlignment = HorizontalAlignment;
            clone.VerticalAlignment = VerticalAlignment;
            clone.MaxWidth = MaxWidth;
            clone.MaxWidthBehavior = MaxWidthBehavior;
            clone.AdjustPositionForPixelPerfectDrawing = AdjustPositionForPixelPerfectDrawing;
            return clone;
        }

        static float Clamp(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    }
}
