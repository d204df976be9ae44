/*
 * Declares a type whose only method, Execute, does nothing.
 */
namespace BlazorApp1
{
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
