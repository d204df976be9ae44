using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Syncfusion.Blazor;

namespace BlazorApp1
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddRazorPages();
            services.AddServerSideBlazor();
            // The argument is passed as false; changing it alters how Syncfusion registers its
            // services.
            services.AddSyncfusionBlazor(false);
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                // Outside development, errors re-execute the /Error page instead of exposing
                // details.
                app.UseExceptionHandler("/Error");
                // The default HSTS value is 30 days. You may want to change this for production scenarios, see https://aka.ms/aspnetcore-hsts.
                app.UseHsts();
            }

            app.UseHttpsRedirection();
            app.UseStaticFiles();

            // Routing must precede UseEndpoints so the endpoint chosen here is the one executed.
            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                // The hub carries the Blazor Server circuit; without it components never connect
                // after the page loads.
                endpoints.MapBlazorHub();
                // Unmatched routes such as /grid fall back to _Host so the client router can
                // resolve them.
                endpoints.MapFallbackToPage("/_Host");
            });
        }
    }
}
