/*
 * Plain holder for a unit of measure: its name, its abbreviation and a ratio for converting
 * between units.
 */
namespace DALROTIX.Quick
{
public class UnitOfMeasureDetail
{
    private string _Name;
    public string Name
    {
        get { return (_Name); }
        set { _Name = value; }
    }

    private string _Abbreviation;
    
    public string Abbreviation
    {
        get { return (_Abbreviation); }
        set { _Abbreviation = value; }
    }
    private double _ConversionRatio;

    public double ConversionRatio
    {
        get { return (_ConversionRatio); }
        set { _ConversionRatio = value; }
    }


    public UnitOfMeasureDetail()
    {
        // The default ratio is 1, so a new unit converts one-to-one until a ratio is set.
        ConversionRatio = 1;
    }
}

}
