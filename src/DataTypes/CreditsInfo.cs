/*
 * Pairs a credits text type with its lines, which start as an empty list.
 */
using System.Collections.Generic;
using NewBaron.Entities.Title;

namespace NewBaron.DataTypes
{
    public class CreditsInfo
    {
        public CreditsTextType TextType;

        public List<string> LinesOfText = new List<string>();
    }
}
