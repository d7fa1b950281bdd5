using System.Collections.Generic;

namespace Belsavel.Quests
{
    /// <summary>
    /// Groups the loaded quests into chains by chain name.
    /// </summary>
    public class QuestChainManager
    {
        private Dictionary<string, QuestChain> _chains = new Dictionary<string, QuestChain>();

        public QuestChain NamedQuestChain(string chainName)
        {
            QuestChain chain = null;
            if (!string.IsNullOrEmpty(chainName))
            {
                _chains.TryGetValue(chainName, out chain);
            }
            return chain;
        }

        public void AddQuest(IQuest quest)
        {
            if (string.IsNullOrEmpty(quest.ChainName))
            {
                return;
            }

            QuestChain chain;
            if (!_chains.TryGetValue(quest.ChainName, out chain))
            {
                chain = new QuestChain(quest.ChainName);
                _chains.Add(quest.ChainName, chain);
            }
            chain.AddQuest(quest);
        }

        /// <summary>
        /// A chain needs two quests at least: a single quest naming a chain stays a plain quest.
        /// </summary>
        public void ValidateChains()
        {
            List<string> single = new List<string>();
            foreach (KeyValuePair<string, QuestChain> entry in _chains)
            {
                if (entry.Value.ChainQuestLength < 2)
                {
                    single.Add(entry.Key);
                }
            }
            single.ForEach(name => _chains.Remove(name));
        }

        public void CleanUp()
        {
            _chains.Clear();
        }
    }
}
