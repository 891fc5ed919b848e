/*
 * Maps an XML frame element to a tile id and a duration, read from the tileid and duration
 * attributes.
 */
using System.Xml.Serialization;

namespace TMXGlueLib
{
    [XmlRoot("frame")]
    public class TileAnimationFrame
    {
        [XmlAttribute("tileid")]
        public int TileId { get; set; }

        [XmlAttribute("duration")]
        public int Duration { get; set; }
    }
}
