// Stand-in for the storage behind Xpo's data stores: the rows an InMemoryDataStore keeps.
namespace DevExpress.Xpo.Helpers
{
    using System;
    using System.Collections.Generic;

    /// <summary>The rows of one persistent root class and its subclasses, by key.</summary>
    internal sealed class StoreTable
    {
        private long lastKey;

        internal StoreTable(Type tableType)
        {
            this.TableType = tableType;
            this.Rows = new Dictionary<object, StoreRow>();
        }

        internal Type TableType { get; private set; }

        internal Dictionary<object, StoreRow> Rows { get; private set; }

        /// <summary>The next free number for an integer key, or a new Guid.</summary>
        internal object NextKey(Type keyType)
        {
            if (keyType == typeof(Guid))
            {
                return Guid.NewGuid();
            }

            return Convert.ChangeType(++this.lastKey, keyType);
        }

        /// <summary>Keeps numbering above a key the caller chose.</summary>
        internal void NoteKey(object key)
        {
            if (key is int || key is long || key is short)
            {
                this.lastKey = Math.Max(this.lastKey, Convert.ToInt64(key));
            }
        }
    }

    /// <summary>One stored object: its class and the stored form of each persistent property.</summary>
    internal sealed class StoreRow
    {
        internal StoreRow(Type classType, Dictionary<string, object> values, int version)
        {
            this.ClassType = classType;
            this.Values = values;
            this.Version = version;
        }

        internal Type ClassType { get; private set; }

        internal Dictionary<string, object> Values { get; private set; }

        /// <summary>Changes with every write, so sessions can tell that their copy is stale.</summary>
        internal int Version { get; private set; }
    }
}
