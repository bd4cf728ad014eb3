/*
 * A parameter type with no members; it carries no data.
 */
namespace belneVik.Header.Struct
{
    public class ConfigParameter
    {
    }
}
