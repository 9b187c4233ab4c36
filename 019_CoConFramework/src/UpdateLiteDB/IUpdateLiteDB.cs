/*
 * Contract for a named, versioned step that updates a LiteDB database.
 */
using System;

namespace CoCon.Framework.UpdateLiteDB
{
    public interface IUpdateLiteDB
    {
        string Name { get; }

        Version Version { get; }

        void UpdateLiteDB();
    }
}
