// M4: dictionary messages: data <-> keys/values through the hooks, object-valued dictionaries (list messages: M1).
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Levels;
using Xunit;

namespace Belsavel.Tests.Messages
{
    public class DictionaryAndListMessageTests
    {
        public DictionaryAndListMessageTests()
        {
            // xUnit builds a new instance of this class for each test, so this Initialize call
            // runs before every test.
            ProtobufInit.Initialize();
        }

        [Fact]
        public void DictionaryDataTravelsAsKeysAndValues()
        {
            var sent = new IntToIntDictionaryMessage(new Dictionary<int, int> { { 1, 10 }, { 2, 20 } });

            var received = ProtobufMessage.Deserialize<IntToIntDictionaryMessage>(sent.Serialize());

            // After Serialize, the sent message's keys and values hold data's entries in matching
            // order, so {1,10},{2,20} gives keys 1,2 and values 10,20.
            Assert.Equal(new[] { 1, 2 }, sent.keys);
            Assert.Equal(new[] { 10, 20 }, sent.values);
            // xUnit compares the two dictionaries entry by entry, so this checks that the received
            // data was rebuilt from the keys and values on the wire.
            Assert.Equal(sent.data, received.data);
        }

        [Fact]
        public void DictionaryReadIntoAnInstanceMergesItsEntries()
        {
            var existing = new IntToIntDictionaryMessage(new Dictionary<int, int> { { 1, 10 }, { 5, 50 } });
            var update = new IntToIntDictionaryMessage(new Dictionary<int, int> { { 1, 11 } });

            existing.Deserialize(update.Serialize());

            // The update carries only key 1, so reading it into existing replaces 10 with 11 and
            // leaves key 5 at 50 instead of clearing it.
            Assert.Equal(new Dictionary<int, int> { { 1, 11 }, { 5, 50 } }, existing.data);
        }

        [Fact]
        public void ObjectValuedDictionaryKeepsTheValueTypesOfBothAssemblies()
        {
            var sent = new LevelDataDictionaryMessage();
            sent.data[1] = new LevelDataMessage { levelId = 1 };
            sent.data[2] = new AppLevelDataMessage { levelData = new LevelDataMessage { levelId = 2 }, appLevelRawMessage = new AppLevelMessage().Serialize() };

            var received = ProtobufMessage.Deserialize<LevelDataDictionaryMessage>(sent.Serialize());

            // IsType checks the exact runtime type, so an AppLevelDataMessage read back as a plain
            // LevelDataMessage would fail on the next line.
            Assert.Equal(1, Assert.IsType<LevelDataMessage>(received.data[1]).levelId);
            Assert.Equal(2, Assert.IsType<AppLevelDataMessage>(received.data[2]).levelData.levelId);
        }

        [Fact]
        public void PatchAddsAndReplacesDictionaryEntries()
        {
            var existing = new IntToIntDictionaryMessage(new Dictionary<int, int> { { 1, 10 }, { 5, 50 } });

            Assert.True(existing.TryPatch(new IntToIntDictionaryMessage(new Dictionary<int, int> { { 5, 55 }, { 7, 70 } })));

            // Key 5 goes from 50 to 55, key 7 is added, and key 1, which the patch lacks, keeps
            // 10.
            Assert.Equal(new Dictionary<int, int> { { 1, 10 }, { 5, 55 }, { 7, 70 } }, existing.data);
        }
    }
}
