/*
 * Declares a delegate that receives one TraceCategoryIds value.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public delegate void InitCategoryFilter(TraceCategoryIds category);
}
