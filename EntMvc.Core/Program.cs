/*
 * Sets up the shared data layer from configuration before the host is built, then registers the
 * utility and MVC services. It builds the app, configures the request pipeline through
 * ConfigurePipelineForMvc with the initialisation utility and the "ENT" code, and runs until
 * shutdown.
 */
using GenDataLayer.Dao.Sql;
using System.Data.Common;
using Utility.Core.MVC;
using Utility.Core.Util;

var builder = WebApplication.CreateBuilder(args);
IConfiguration configuration = builder.Configuration;

// The data layer's database: the ADO.NET provider that the settings name, and the main connection string.
DbProviderFactories.RegisterFactory(configuration["Database:ProviderName"], configuration["Database:FactoryType"]);
BasicDaoSql.ProviderName = configuration["Database:ProviderName"];
BasicDaoSql.ConnectionString = configuration["ConnectionStrings:MainDatabase"];

builder.Services.AddUtilityCoreServices(configuration);
builder.Services.ConfigureServicesForMvc(configuration, builder.Environment);

var app = builder.Build();
app.ConfigurePipelineForMvc(app.Environment, configuration, app.Services.GetRequiredService<MvcApplicationInitUtil>(), "ENT");
app.Run();

public partial class Program
{
}
