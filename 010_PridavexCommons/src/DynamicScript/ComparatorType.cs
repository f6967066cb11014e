namespace Pridavex.Commons.DynamicScript
{
    /// <summary>
    /// The comparator of an IF condition; OppositeComparatorType holds, under each name, the value
    /// of that comparator's opposite.
    /// </summary>
    public enum ComparatorType { None = 0, Exists = 1, Absent = 2, Equals = 3, NotEquals = 4, GreaterThan = 5, GreaterThanOrEqualTo = 6, LessThan = 7, LessThanOrEqualTo = 8, Contains = 9, NotContains = 10, BeginsWith = 11, EndsWith = 12 }
}
