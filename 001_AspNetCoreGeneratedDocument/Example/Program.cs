using System.Reflection;
using Utility.Core.MVC;
using Utility.Core.Util;

// The web app's folder is the content root: its appsettings.json, Config and Xml files and wwwroot.
string webAppFolder = Assembly.GetEntryAssembly().GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "WebAppFolder").Value;
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = webAppFolder });
IConfiguration configuration = builder.Configuration;

builder.Services.AddUtilityCoreServices(configuration);
builder.Services.ConfigureServicesForMvc(configuration, builder.Environment);

var app = builder.Build();
app.ConfigurePipelineForMvc(app.Environment, configuration, app.Services.GetRequiredService<MvcApplicationInitUtil>(), "ENT");
app.Run();
