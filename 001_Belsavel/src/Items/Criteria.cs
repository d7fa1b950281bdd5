using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// A set of criteria on one entity, combined with AND (all must hold) or OR (one is enough).
    /// With no criteria added the set always holds.
    /// </summary>
    public class Criteria<T> : ICriterion<T>
    {
        private readonly List<ICriterion<T>> _criteria = new List<ICriterion<T>>();

        public CriteriaLogicalOperatorType LogicalOperator { get; set; }

        public void AddCriterion(ICriterion<T> criterion)
        {
            _criteria.Add(criterion);
        }

        public bool IsCriterionMet(T entity)
        {
            if (_criteria.Count == 0)
            {
                return true;
            }

            bool any = LogicalOperator == CriteriaLogicalOperatorType.OR;
            foreach (ICriterion<T> criterion in _criteria)
            {
                if (criterion.IsCriterionMet(entity) == any)
                {
                    return any;
                }
            }
            return !any;
        }
    }
}
