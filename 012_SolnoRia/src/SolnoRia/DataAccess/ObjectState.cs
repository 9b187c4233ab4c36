using System;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// State of CoCoS Entity
    /// It is possible, that it is uncompatibel with ObjectState from Entity framework
    /// </summary>
    public enum ObjectState
    {
        /// <summary>
        /// Entity is synchronized with database, or equal to the appropriate entity in database
        /// </summary>
        Unchanged = 0,
        /// <summary>
        /// Entity was added to database
        /// </summary>
        Added = 1,
        /// <summary>
        /// Entity was modified
        /// </summary>
        Modified = 2,
        /// <summary>
        /// Entity was deleted from database
        /// </summary>
        Deleted = 3
    }

    /// <summary>
    /// State for normal Entity
    /// Should beused in datacontract with stored procedures to edit entities
    /// (server is then able to decide what operation to perform with entity)
    /// </summary>
    public interface ICoCoSEntityState
    {
        /// <summary>
        /// Object state of entity
        /// </summary>
        ObjectState CoCoSEditState { get; set; }
    }
}
