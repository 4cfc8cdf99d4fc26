using Utility.Core.MVC;
using Utility.Core.Util;

// dotnet run starts it in the web app's folder (RunWorkingDirectory), which is so the content root:
// its appsettings.json, Config and Xml files and wwwroot.
var builder = WebApplication.CreateBuilder(args);
IConfiguration configuration = builder.Configuration;

builder.Services.AddUtilityCoreServices(configuration);
builder.Services.ConfigureServicesForMvc(configuration, builder.Environment);

var app = builder.Build();
app.ConfigurePipelineForMvc(app.Environment, configuration, app.Services.GetRequiredService<MvcApplicationInitUtil>(), "ENT");
app.Run();
