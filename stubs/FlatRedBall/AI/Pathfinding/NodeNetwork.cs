// Stand-in for the FlatRedBall engine: NodeNetwork, PositionedNode and Link, a graph of named points to find paths on.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Xna.Framework;

namespace FlatRedBall.AI.Pathfinding
{
    /// <summary>Loaded networks are empty: no network file is read.</summary>
    public class NodeNetwork
    {
        readonly List<PositionedNode> mNodes = new List<PositionedNode>();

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

        public float X
        {
            get => Position.X;
            set => Position.X = value;
        }

        public float Y
        {
            get => Position.Y;
            set => Position.Y = value;
        }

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
