// Stand-in for the Syncfusion Blazor package, which the registry does not serve: only the
// members that src/ calls.
using Microsoft.Extensions.DependencyInjection;

namespace Syncfusion.Blazor
{
    public static class SyncfusionBlazor
    {
        // The stand-in's components need no services: nothing is registered.
        public static IServiceCollection AddSyncfusionBlazor(this IServiceCollection services, bool flag) => services;
    }
}
