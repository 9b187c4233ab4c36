/*
 * Domain room synoptic whose state changes only through its methods. A new one takes its name as
 * the description, is 800 by 600, has a white background, no nodes and an empty background image.
 */
using Conditions;
using System.Collections.Generic;
using System.Drawing;

namespace BelroVik.Synoptic.Domain
{
    public class RoomSynoptic
    {
        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public Color BackgroundColor { get; private set; }

        public ICollection<RoomSynopticNode> Nodes { get; private set; }

        public BackgroundImage BackgroundImage { get; private set; }


        public RoomSynoptic(string name)
        {
            // Throws when name is null or empty. Rename applies the same rule, while description
            // and color accept any value.
            Condition.Requires(name).IsNotNullOrEmpty();

            Name = name;
            Description = name;

            Width = 800;
            Height = 600;

            BackgroundColor = Color.White;

            Nodes = new List<RoomSynopticNode>();

            BackgroundImage = new BackgroundImage();
        }

        public void Rename(string name)
        {
            Condition.Requires(name).IsNotNullOrEmpty();

            Name = name;
        }

        public void ChangeDescription(string description)
        {
            Description = description;
        }

        public void ChangeBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        public void Resize(int width, int height)
        {
            // Both sides must be at least 1. A zero or negative value throws before either field
            // changes.
            Condition.Requires(width).IsGreaterThan(0);
            Condition.Requires(height).IsGreaterThan(0);

            Width = width;
            Height = height;
        }

        public void ChangeNodes(IEnumerable<RoomSynopticNode> nodes)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not reach Nodes.
            Nodes = new List<RoomSynopticNode>(nodes);
        }
    }
}
