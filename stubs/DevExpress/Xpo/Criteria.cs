// Stand-in for DevExpress XPO, written for this project: own code from the callers
// (XPOBOM, XPOBOMDetail). Criteria: equality of a property and a value.
namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual
    }

    /// <summary>A condition an object meets or not.</summary>
    public abstract class CriteriaOperator
    {
        public abstract bool Fit(object target);
    }

    /// <summary>Compares one property of the object with a value.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        public string PropertyName { get; private set; }
        public object Value { get; private set; }
        public BinaryOperatorType OperatorType { get; private set; }

        public BinaryOperator(string propertyName, object value)
            : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            PropertyName = propertyName;
            Value = value;
            OperatorType = type;
        }

        public override bool Fit(object target)
        {
            System.Reflection.PropertyInfo property = target.GetType().GetProperty(PropertyName);
            object actual = property == null ? null : property.GetValue(target, null);
            bool equal = object.Equals(actual, Value);
            return OperatorType == BinaryOperatorType.Equal ? equal : !equal;
        }
    }
}
