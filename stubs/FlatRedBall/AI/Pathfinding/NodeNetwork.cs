// Stand-in for the FlatRedBall engine: NodeNetwork, PositionedNode and Link, a graph of named points to find paths on.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FlatRedBall.IO;
using Microsoft.Xna.Framework;

namespace FlatRedBall.AI.Pathfinding
{
    /// <summary>A network loaded from a .nntx file has its nodes and links; one without a file is empty.</summary>
    public class NodeNetwork
    {
        readonly List<PositionedNode> mNodes = new List<PositionedNode>();

        /// <summary>
        /// Reads the engine's .nntx XML: a NodeNetworkSave whose PositionedNodes hold
        /// PositionedNodeSave elements (Name, X, Y, Z and Links, each LinkSave with its Cost and the
        /// Name of the NodeLinkingTo). Links are one-way, as saved; a two-way link is saved on both
        /// nodes. A missing file gives an empty network.
        /// </summary>
        internal static NodeNetwork FromFile(string fileName)
        {
            var network = new NodeNetwork { Name = Path.GetFileNameWithoutExtension(fileName) };
            if (!FileManager.FileExists(fileName)) return network;

            var nodeSaves = XDocument.Load(FileManager.MakeAbsolute(fileName)).Root.Element("PositionedNodes").Elements("PositionedNodeSave").ToList();
            foreach (var nodeSave in nodeSaves)
            {
                network.mNodes.Add(new PositionedNode
                {
                    Name = (string)nodeSave.Element("Name"),
                    Position = new Vector3(ReadFloat(nodeSave, "X"), ReadFloat(nodeSave, "Y"), ReadFloat(nodeSave, "Z"))
                });
            }
            for (int i = 0; i < nodeSaves.Count; i++)
            {
                var links = nodeSaves[i].Element("Links");
                if (links == null) continue;
                foreach (var linkSave in links.Elements("LinkSave"))
                {
                    network.mNodes[i].AddLink(network.FindByName((string)linkSave.Element("NodeLinkingTo")), ReadFloat(linkSave, "Cost"));
                }
            }
            return network;
        }

        static float ReadFloat(XElement element, string name)
        {
            var value = element.Element(name);
            return value == null ? 0 : float.Parse(value.Value, CultureInfo.InvariantCulture);
        }

        public string Name { get; set; }

        /// <summary>Nothing is drawn.</summary>
        public bool Visible { get; set; }

        public ReadOnlyCollection<PositionedNode> Nodes => mNodes.AsReadOnly();

        public PositionedNode FindByName(string name)
        {
            return mNodes.FirstOrDefault(node => node.Name == name);
        }

        /// <summary>Null when the network has no node.</summary>
        public PositionedNode GetClosestNodeTo(ref Vector3 position)
        {
            var from = position;
            return mNodes.OrderBy(node => Vector3.DistanceSquared(node.Position, from)).FirstOrDefault();
        }

        /// <summary>
        /// The cheapest chain of linked nodes from the node closest to start to the node closest to
        /// end (both included); empty when the network is empty or they are not connected.
        /// </summary>
        public List<PositionedNode> GetPath(ref Vector3 start, ref Vector3 end)
        {
            var first = GetClosestNodeTo(ref start);
            var last = GetClosestNodeTo(ref end);
            var path = new List<PositionedNode>();
            if (first == null) return path;

            var cost = new Dictionary<PositionedNode, float> { [first] = 0 };
            var previous = new Dictionary<PositionedNode, PositionedNode>();
            var open = new List<PositionedNode> { first };
            while (open.Count > 0)
            {
                var node = open.OrderBy(candidate => cost[candidate]).First();
                open.Remove(node);
                if (node == last) break;
                foreach (var link in node.Links)
                {
                    float newCost = cost[node] + link.Cost;
                    if (!cost.TryGetValue(link.NodeLinkingTo, out var oldCost) || newCost < oldCost)
                    {
                        cost[link.NodeLinkingTo] = newCost;
                        previous[link.NodeLinkingTo] = node;
                        if (!open.Contains(link.NodeLinkingTo)) open.Add(link.NodeLinkingTo);
                    }
                }
            }
            if (!cost.ContainsKey(last)) return path;
            for (var node = last; node != first; node = previous[node]) path.Insert(0, node);
            path.Insert(0, first);
            return path;
        }

        /// <summary>A copy with its own nodes, linked as the originals are.</summary>
        public NodeNetwork Clone()
        {
            var clone = new NodeNetwork { Name = Name, Visible = Visible };
            var copies = mNodes.ToDictionary(node => node, node => new PositionedNode { Name = node.Name, Position = node.Position });
            foreach (var node in mNodes)
            {
                foreach (var link in node.Links) copies[node].AddLink(copies[link.NodeLinkingTo], link.Cost);
                clone.mNodes.Add(copies[node]);
            }
            return clone;
        }
    }

    public class PositionedNode
    {
        readonly List<Link> mLinks = new List<Link>();

        public Vector3 Position;

        public string Name { get; set; }

        public float X => Position.X;

        public float Y => Position.Y;

        public ReadOnlyCollection<Link> Links => mLinks.AsReadOnly();

        /// <summary>Removes the links in both directions.</summary>
        public void BreakLinkBetween(PositionedNode other)
        {
            mLinks.RemoveAll(link => link.NodeLinkingTo == other);
            other.mLinks.RemoveAll(link => link.NodeLinkingTo == this);
        }

        internal void AddLink(PositionedNode nodeLinkingTo, float cost)
        {
            mLinks.Add(new Link(nodeLinkingTo, cost));
        }
    }

    /// <summary>A one-way connection from a node to another.</summary>
    public class Link
    {
        public Link(PositionedNode nodeLinkingTo, float cost)
        {
            NodeLinkingTo = nodeLinkingTo;
            Cost = cost;
        }

        public PositionedNode NodeLinkingTo { get; }

        public float Cost { get; }
    }
}
