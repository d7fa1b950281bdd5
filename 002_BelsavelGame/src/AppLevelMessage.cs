/*
 * Holds the app-specific layout and rules of one level: match size limits, target scores, tile
 * attributes keyed by tile, slots, height, entrance tile queues, recipe probabilities, goal and
 * editor data. The parameterless constructor creates every list and the attribute and editor
 * messages, but leaves recipeProbabilities and goal null. The copy constructor builds on it and
 * rebuilds nested messages through their copy constructors, except the entrance queues, which it
 * rebuilds field by field. As a result the copy shares no list or dictionary with the source.
 * conveyorBelts and chainLocks carry no ProtoMember attribute, unlike the other public fields.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Levels;
using Belsavel.Puzzle;
using System;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppLevelMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int resourceAmount;
        [ProtoMember(2)]
        public int minMatches; //min match size
        [ProtoMember(3)]
        public int maxMatches;
        [ProtoMember(4)]
        public List<int> targetScores;

        [ProtoMember(5)]
        public TileAttributeDictionaryMessage tileAttributes;

        [ProtoMember(6)]
        public List<AppTileSlotMessage> slots;

        [ProtoMember(7)]
        public int height;

        [ProtoMember(8)]
        public float babyRareProbability;

        [ProtoMember(9)]
        public LevelGoalMessage goal;
        
        [ProtoMember(10)]
        public List<AppEntranceTileQueuesMessage> entranceTileQueues;

        [ProtoMember(11)]
        public StringToFloatDictionaryMessage recipeProbabilities;

        [ProtoMember(12)]
        public int orangutanMaxPieces;

        [ProtoMember(13)]
        public int orangutanThreshold;

        [ProtoMember(14)]
        public EditorLevelMessage editorLevelMessage;

        public List<ConveyorBeltMessage> conveyorBelts;

        public List<ChainLockMessage> chainLocks;

        private int revision;
        
        public AppLevelMessage()
        {
            targetScores = new List<int>();
            tileAttributes = new TileAttributeDictionaryMessage();
            slots = new List<AppTileSlotMessage>();
            conveyorBelts = new List<ConveyorBeltMessage>();
            chainLocks = new List<ChainLockMessage>();
            entranceTileQueues = new List<AppEntranceTileQueuesMessage>();
            editorLevelMessage = new EditorLevelMessage();
        }

        public AppLevelMessage(AppLevelMessage other) : this()
        {
            resourceAmount = other.resourceAmount;
            minMatches = other.minMatches;
            maxMatches = other.maxMatches;
            // A null targetScores on the source leaves the empty list from this() in place instead
            // of copying null.
            if (other.targetScores != null)
            {
                targetScores = new List<int>(other.targetScores);
            }

            // Both keys and values are copied, so the new dictionary holds fresh AppTileMessage
            // keys; lookups still match by value because AppTileMessage equality and hashing use
            // only primary.
            foreach(var tileAttribute in other.tileAttributes.data)
            {
                tileAttributes.data.Add(new AppTileMessage(tileAttribute.Key), new TileAttributeMessage(tileAttribute.Value));
            }

            foreach(var item in other.slots)
            {
                slots.Add(new AppTileSlotMessage(item));
            }

            foreach(var item in other.conveyorBelts)
            {
                conveyorBelts.Add(new ConveyorBeltMessage(item));
            }

            foreach(var item in other.chainLocks)
            {
                chainLocks.Add(new ChainLockMessage(item));
            }

            // AppEntranceTileQueuesMessage offers no copy constructor, so each queue is rebuilt
            // from x, y and a fresh copy of every tile, keeping their order.
            foreach(var item in other.entranceTileQueues)
            {
                AppEntranceTileQueuesMessage queue = new AppEntranceTileQueuesMessage() { x = item.x, y = item.y };
                foreach(var tile in item.tileDescriptors)
                {
                    queue.tileDescriptors.Add(new AppTileMessage(tile));
                }
                entranceTileQueues.Add(queue);
            }

            // this() leaves recipeProbabilities null, so it is created only when the source has
            // one, and its entries are then copied into a new Dictionary.
            if (other.recipeProbabilities != null)
            {
                recipeProbabilities = new StringToFloatDictionaryMessage();
                recipeProbabilities.data = new Dictionary<string, float>(other.recipeProbabilities.data);
            }

            babyRareProbability = other.babyRareProbability;
            goal = new LevelGoalMessage(other.goal);
            orangutanMaxPieces = other.orangutanMaxPieces;
            orangutanThreshold = other.orangutanThreshold;
            height = other.height;
            editorLevelMessage = new EditorLevelMessage(other.editorLevelMessage);
        }
    }
}
