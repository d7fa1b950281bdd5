/*
 * The logical operators, AND or OR, used to combine criteria.
 */
namespace Belsavel.Core {

    public enum CriteriaLogicalOperatorType {
        AND,
        OR
    }

} // end Belsavel.Core
