/*
 * Declares an empty Report class.
 */
using Seven.Front.Settings.Objects;
using Seven.Front.Settings.Business;

namespace Seven.Front.Settings.Printing
{
    public class Report
    {

    }
}
