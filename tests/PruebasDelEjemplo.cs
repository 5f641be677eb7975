/*
 * Runs the Ejemplo program's entry point in-process with a command line split on spaces, then
 * compares what it printed, or the type name of the exception it threw, with the expected text.
 * One test instead calls General directly on a transaction that was already rolled back. The
 * expected values depend on the rows in the database named by the "Dalrazo" connection string.
 */
using System.Reflection;
using Dalrazo.Api.Integraciones.ProcesosDalrazo.Repositorios;
using Dalrazo.Bd.Llamadas;
using Dalrazo.Bd.Servicios;
using Microsoft.Extensions.Configuration;
using Npgsql;
using Xunit;

namespace Dalrazo.Api.Integraciones.ProcesosDalrazo.Pruebas;

/// <summary>
/// Runs the example's own entry point, as the host joins the module; one class, so one at a time.
/// </summary>
public class PruebasDelEjemplo
{
  #region *** METODOS ***
  private static string Ejecuta(string p_comando)
  {
    var salida = new StringWriter();
    Console.SetOut(salida);
    try
    {
      // Invoke wraps whatever Main throws in TargetInvocationException. The argument array is
      // passed as the single element of the invocation's parameter array.
      Assembly.Load("Ejemplo").EntryPoint.Invoke(null, [p_comando.Split(' ', StringSplitOptions.RemoveEmptyEntries)]);
    }
    catch (TargetInvocationException ex)
    {
      // Returning the inner exception's type name lets a case expect, for example,
      // "InvalidOperationException".
      return ex.InnerException.GetType().Name;
    }
    // Trim drops the newline that Console.WriteLine appends.
    return salida.ToString().Trim();
  }

  [Fact]
  public void CargaElModuloYResuelveLosRepositorios()
  {
    // "ayuda" matches no command, so reaching the usage text shows the host built and both
    // services resolved.
    Assert.StartsWith("precio EMPGRUPO EMP TIP_VC CLIPR ARTICULO CANTIDAD |", Ejecuta("ayuda"));
  }

  [Theory]
  [InlineData("9.0000", "precio 01 01 V 100 A1 1")]
  [InlineData("10.0000", "precio 01 01 V 999 A1 1")]
  public void PrecioNetoConYSinDescuento(string p_esperado, string p_comando)
  {
    Assert.Equal(p_esperado, Ejecuta(p_comando));
  }

  [Fact]
  public void PrecioNetoConLaTransaccionTerminadaDaDalrazoException()
  {
    var cadena = new ConfigurationBuilder().AddJsonFile("appsettings.json").AddEnvironmentVariables().Build().GetConnectionString("Dalrazo");
    using var unidad = new UnidadDeTrabajo(new NpgsqlConnection(cadena));
    // Ending the transaction first makes the database call fail inside General.
    unidad.Transaccion.Rollback();
    var ex = Assert.Throws<DalrazoException>(() => new General(unidad).DamePrecioNeto("01", "01", "V", 100, "A1", 1));
    // DalrazoException formats its message as "name: message", so the prefix names the failing
    // call.
    Assert.StartsWith("DAME_PRECIO_NETO: ", ex.Message);
    Assert.NotNull(ex.InnerException);
  }

  [Theory]
  [InlineData("Existencias { Stotal = 120, RestoOrd = 20, RestoCte = 15 }", "existencias 01 A1 AL1")]
  [InlineData("InvalidOperationException", "existencias 01 A1 AL2")]
  public void Existencias(string p_esperado, string p_comando)
  {
    Assert.Equal(p_esperado, Ejecuta(p_comando));
  }

  [Theory]
  [InlineData("CorrectaConSeries", "empresa 01")]
  [InlineData("Correcta", "empresa 02")]
  [InlineData("NotSupportedException", "empresa 99")]
  [InlineData("Correcta", "articulo 01 A2")]
  [InlineData("ArticuloNoValido", "articulo 01 B1")]
  [InlineData("CorrectaConSeries", "almacen 01 A1 AL1")]
  [InlineData("AlmacenNoValido", "almacen 01 A1 AL2")]
  public void Verificaciones(string p_esperado, string p_comando)
  {
    Assert.Equal(p_esperado, Ejecuta(p_comando));
  }
  #endregion
}
