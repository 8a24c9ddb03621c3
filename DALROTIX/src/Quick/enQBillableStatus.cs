/*
 * Lists billable states, with NotSet as the default zero value.
 */
namespace DALROTIX.Quick
{
    public enum enQBillableStatus { NotSet, Billable, NotBillable, HasBeenBilled };
}
