namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// A row of a compare list: the compared parameter it shows.
    /// </summary>
    public class Row
    {
        public CompareParameterSet CompareParameterSet { get; set; }
    }
}
