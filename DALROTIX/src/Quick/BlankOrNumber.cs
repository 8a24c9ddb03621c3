namespace DALROTIX.Quick
{
    /// <summary>
    /// A number that may be blank, such as a credit limit that was never set: HasValue is false
    /// until a Value is set.
    /// </summary>
    public class BlankOrNumber
    {
        private double value;
        private bool hasValue;

        public BlankOrNumber()
        {
        }

        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                hasValue = true;
            }
        }

        public bool HasValue
        {
            get { return hasValue; }
        }
    }
}
