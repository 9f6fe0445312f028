/*
 * Declares Report, an empty class with no members or behavior.
 */
namespace Seven.Front.Printing
{
    public class Report
    {
    }
}
