using System.Reflection;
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
      Assembly.Load("Ejemplo").EntryPoint.Invoke(null, [p_comando.Split(' ', StringSplitOptions.RemoveEmptyEntries)]);
    }
    catch (TargetInvocationException ex)
    {
      return ex.InnerException.GetType().Name;
    }
    return salida.ToString().Trim();
  }

  [Fact]
  public void CargaElModuloYResuelveLosRepositorios()
  {
    Assert.StartsWith("precio EMPGRUPO EMP TIP_VC CLIPR ARTICULO CANTIDAD |", Ejecuta("ayuda"));
  }
  #endregion
}
