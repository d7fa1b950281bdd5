using System.Collections.Generic;

namespace Belsavel.Quests
{
    /// <summary>
    /// The quests sharing one chain name, in chain order: a quest comes after its parent in the
    /// chain, quests otherwise in id order. Expiring, the chain is bought out at its final quest's
    /// expiration reward cost.
    /// </summary>
    public class QuestChain
    {
        private readonly List<IQuest> _quests = new List<IQuest>();
        private List<IQuest> _ordered;

        public QuestChain(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int ChainQuestLength
        {
            get { return _quests.Count; }
        }

        public IQuest FinalQuest
        {
            get { return _quests.Count == 0 ? null : Ordered[_quests.Count - 1]; }
        }

        public int FinalChainExpirationRewardCost
        {
            get { return FinalQuest == null ? 0 : FinalQuest.GetData().expirationRewardFavorCost; }
        }

        public void AddQuest(IQuest quest)
        {
            _quests.Add(quest);
            _ordered = null;
        }

        public IQuest GetQuestByIndex(int index)
        {
            return Ordered[index];
        }

        private List<IQuest> Ordered
        {
            get
            {
                if (_ordered == null)
                {
                    var remaining = new List<IQuest>(_quests);
                    remaining.Sort((a, b) => a.Id.CompareTo(b.Id));
                    _ordered = new List<IQuest>();
                    while (remaining.Count > 0)
                    {
                        IQuest next = remaining.Find(q => !remaining.Exists(parent => parent != q && q.IsMyParent(parent.Id))) ?? remaining[0];
                        remaining.Remove(next);
                        _ordered.Add(next);
                    }
                }
                return _ordered;
            }
        }
    }

    /// <summary>
    /// Display order of quests: by their display order flag, then by id.
    /// </summary>
    public static class QuestInterfaceComparer
    {
        public static int QuestInterfaceCompare(IQuest a, IQuest b)
        {
            int order = a.DisplayOrderFlag.CompareTo(b.DisplayOrderFlag);
            return order != 0 ? order : a.Id.CompareTo(b.Id);
        }
    }
}
