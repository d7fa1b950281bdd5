/*
 * One craft's state in a global craft queue: a craft id plus an integer state. The state is stored
 * on the wire and exposed through the UserGlobalCraftState enum with two query helpers.
 */
using System;
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.GlobalCraftQueue
{
    [Serializable]
    [ProtoContract]
    public class UserGlobalCraftStateMessage : ProtobufMessage
    {
        public UserGlobalCraftStateMessage() : base() { }

        /// <summary>
        /// state falls back to UserGlobalCraftState.None when not given.
        /// </summary>
        public UserGlobalCraftStateMessage(int craftId, UserGlobalCraftState state = UserGlobalCraftState.None)
        {
            this.craftId = craftId;
            this.state = state;
        }

        /// <summary>
        /// Uses plain casts both ways, so an integer with no matching enum member is kept and
        /// returned as is, not rejected.
        /// </summary>
        public UserGlobalCraftState state
        {
            get { return (UserGlobalCraftState)_state;    }
            set { _state = (int)value; }
        }

        /// <summary>
        /// Only Complete and Fertilized count as finished; every other value, including unnamed
        /// ones, falls through to false.
        /// </summary>
        public bool IsInFinishedState()
        {
            switch (state)
            {
                // NOTE: When you add more states you should add it here depending.
                case UserGlobalCraftState.Complete:
                case UserGlobalCraftState.Fertilized:
                    return true;
            }

            return false;
        }

        public bool IsFertilized()
        {
            return state == UserGlobalCraftState.Fertilized;
        }

        [ProtoMember(1)]
        public int craftId;
        
        /// <summary>
        /// Name="state" keeps the schema name without the underscore, while the typed property
        /// takes the C# name.
        /// </summary>
        [ProtoMember(2, Name="state")]
        public int _state;
    }
}
