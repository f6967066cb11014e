/*
 * Checks a named variable against a value or for its presence. The variable name is stored in the
 * first parameter, while the comparator and compare value use the base class storage. The opposite
 * condition is a copy that keeps the name and value and inverts the comparator.
 */
namespace Pridavex.VSA2.ScriptBuilding.IfConditions
{
  /// <summary>
  /// Comparison of a variable with a value.
  /// </summary>
  public class IfVariableCondition : AgentProcedureIfCondition
  {
    /// <summary>
    /// Parameterless constructor helps simplify deserialization.
    /// </summary>
    public IfVariableCondition()
    {
    }

    /// <summary>
    /// Simple constructor
    /// </summary>
    public IfVariableCondition(string variableName, ComparatorType comparator, string compareToValue) : this ()
    {
      VariableName = variableName;
      Comparator = comparator;
      CompareToValue = compareToValue;
    }
    
    public override int FunctionNumber
    {
      get { return 8; }
    }

    /// <summary>
    /// Redeclared as virtual with new, and the value is still stored in the base member.
    /// </summary>
    public virtual new ComparatorType Comparator
    {
      get {return base.Comparator; }
      set { base.Comparator = value; }
    }

    public virtual string VariableName
    {
      get { return Param1; }
      set { Param1 = value; }
    }

    public virtual new string CompareToValue
    {
      get { return base.CompareToValue; }
      set { base.CompareToValue = value; }
    }

    public override AgentProcedureIfCondition OppositeIfCondition
    {
      get
      {
        IfVariableCondition opposite = new IfVariableCondition();
        opposite.VariableName = VariableName;
        // The procedure's current condition is saved before the copy is attached to the same
        // procedure. It is written back afterwards, so the procedure still points at this
        // condition. Nothing is written back when there is no procedure or no current condition.
        AgentProcedureIfCondition current = AgentProcedure == null ? null : AgentProcedure.IfCondition;
        opposite.AgentProcedure = AgentProcedure;
        if (current != null) AgentProcedure.IfCondition = current;
        opposite.CompareToValue = CompareToValue;
        opposite.Comparator = OppositeComparator(Comparator);

        return opposite;
      }
    }

    /// <summary>
    /// Display the comparision human-readable.
    /// </summary>
    public override string ToString()
    {
      // Exists and Absent take no compare value, so the text leaves it out.
      if (Comparator == ComparatorType.Exists || Comparator == ComparatorType.Absent)
      {
        return string.Format("Variable '{0}' {1}", VariableName, ComparatorString(Comparator));
      }
      else
      {
        return string.Format("Variable '{0}' {1} '{2}'", VariableName, ComparatorString(Comparator), CompareToValue);
      }
    }
  }
}
