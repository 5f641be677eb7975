// The API host's part, and no more: loads the module, registers its repositories and runs one job.
using System.Globalization;
using System.Reflection;
using Dalrazo.Api.Integraciones.Abstracciones.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Inyecciones.Modelos;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Npgsql;

// The content root is the output folder, so the host reads its appsettings from beside the
// binaries and not from the working directory, which differs when the tests call this entry point.
var constructor = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings { ContentRootPath = AppContext.BaseDirectory });
// The assembly is loaded by name once, and its types are reused both to find the modules and to
// scan for repositories.
var tipos = Assembly.Load("Dalrazo.Api.Integraciones.ProcesosDalrazo").GetTypes();
// Each type in the assembly that implements IModulo is created through its parameterless
// constructor, and each module configures the application before its services.
foreach (var modulo in tipos.Where(t => typeof(IModulo).IsAssignableFrom(t)).Select(t => (IModulo)Activator.CreateInstance(t)))
{
  modulo.ConfiguraAplicacion(new ProveedorDeOpcionesDeConfiguracion(), constructor.Environment);
  modulo.ConfiguraServicios(new ProveedorDeOpcionesDeInyeccion(), constructor.Configuration, constructor.Environment.EnvironmentName);
}
foreach (var tipo in tipos)
{
  // Services.Add appends, so if two classes name the same interface, the last one registered is
  // what GetRequiredService returns.
  if (tipo.GetCustomAttribute<RepositorioAttribute>() is { } repositorio)
    constructor.Services.Add(new ServiceDescriptor(repositorio.Interfaz, tipo, repositorio.Duracion));
}
// There is one unit of work per scope over a new, unopened connection built from the "Dalrazo"
// connection string; the container disposes it when the scope ends.
constructor.Services.AddScoped<IUnidadDeTrabajo>(_ => new UnidadDeTrabajo(new NpgsqlConnection(constructor.Configuration.GetConnectionString("Dalrazo"))));

using var host = constructor.Build();
// Resolving from a scope lets both repositories share that scope's unit of work, and the scope is
// disposed before the host.
using var ambito = host.Services.CreateScope();
var general = ambito.ServiceProvider.GetRequiredService<IGeneral>();
var articulos = ambito.ServiceProvider.GetRequiredService<IRepositorioDalrazoDeArticulos>();
// A command matches only with its exact number of arguments; anything else prints the usage text.
// Quantity parses invariantly, so "1.5" works in any culture, and a bad number throws
// FormatException.
Console.WriteLine(args switch
{
  ["precio", var g, var e, var vc, var c, var a, var n] => general.DamePrecioNeto(g, e, vc, int.Parse(c), a, decimal.Parse(n, CultureInfo.InvariantCulture)),
  ["existencias", var g, var a, var w] => articulos.DameExistencias(g, a, w),
  ["empresa", var g] => articulos.VerificaEmpresa(g),
  ["articulo", var g, var a] => articulos.VerificaArticulo(g, a),
  ["almacen", var g, var a, var w] => articulos.VerificaAlmacen(g, a, w),
  _ => (object)"precio EMPGRUPO EMP TIP_VC CLIPR ARTICULO CANTIDAD | existencias EMPGRUPO ARTICULO ALMACEN | empresa EMPGRUPO | articulo EMPGRUPO ARTICULO | almacen EMPGRUPO ARTICULO ALMACEN"
});
