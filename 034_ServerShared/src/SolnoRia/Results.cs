/*
 * Defines serializable result objects that operations return: a state, an optional message and
 * either an id or a typed item. In each class the shorter constructors chain to the full one, so
 * the defaults are set in one place.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    public class GeneralResult
    {
        [DataMember]
        public GeneralState State { get; set; }
        [DataMember]
        public String Message { get; set; }
        [DataMember]
        public int Id { get; set; }


        /// <summary>
        /// Each of the other constructors ends here. An id left out becomes 0 and a message left
        /// out becomes null.
        /// </summary>
        public GeneralResult(GeneralState state, int id, String message)
        {
            State = state;
            this.Message = message;
            Id = id;
        }

        public GeneralResult(GeneralState state, int id)
            : this(state, id, null)
        { }

        public GeneralResult(GeneralState state)
            :this(state, 0, null )
        {}

        /// <summary>
        /// The overload with a string message sets id 0. The overload with an int argument treats
        /// it as the id and sets no message.
        /// </summary>
        public GeneralResult(GeneralState state, string message)
            : this(state, 0, message)
        { }
    }

    [DataContract]
    public class LoginResult
    {
        [DataMember]
        public LoginState State { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public int ServerRoomId { get; set; }

        [DataMember]
        public string Info { get; set; }

        /// <summary>
        /// Every shorter overload passes null for ClientId, so only this constructor can set a
        /// client id.
        /// </summary>
        public LoginResult(LoginState state, String clientId, int serverRoomId, String info)
        {
            State = state;
            ClientId = clientId;
            ServerRoomId = serverRoomId;
            Info = info;
        }

        public LoginResult(LoginState state, int serverRoomId)
            : this(state, null, serverRoomId, null)
        { }

        /// <summary>
        /// Differs from the two-argument form only by keeping info. ClientId stays null in both.
        /// </summary>
        public LoginResult(LoginState state, int serverRoomId, string info)
            :this( state, null, serverRoomId, info )
        {}
    }

    [DataContract]
    public class ProcessorResult
    {
        [DataMember]
        public ProcessorState State { get; set; }

        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public Int32 Id { get; set; }

        /// <summary>
        /// Parameterless, so a caller can fill properties one by one. State then holds the enum's
        /// default value.
        /// </summary>
        public ProcessorResult()
        {}

        public ProcessorResult(ProcessorState state, Int32 id, String message)
        {
            State = state;
            this.Message = message;
            Id = id;
        }

        public ProcessorResult(ProcessorState state, Int32 id)
            : this(state, id, null)
        { }

        public ProcessorResult(ProcessorState state)
            : this(state, 0, null)
        { }

        public ProcessorResult(ProcessorState state, string message)
            : this(state, 0, message)
        { }
    }

    /// <summary>
    /// Generic version that carries a result item in place of an integer id. The two-argument
    /// constructor leaves Message null.
    /// </summary>
    [DataContract]
    public class ProcessorResult<T>
    {
        [DataMember]
        public ProcessorState State { get; set; }

        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public T Item { get; set; }

        public ProcessorResult()
        {}

        public ProcessorResult(ProcessorState state, T item, String message)
        {
            State = state;
            this.Message = message;
            Item = item;
        }

        public ProcessorResult(ProcessorState state, T item)
            : this(state, item, null)
        { }
    }
}
