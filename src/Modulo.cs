/*
 * Implements IModulo with empty application and service configuration hooks, so the module
 * registers nothing.
 */
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Inyecciones.Modelos;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
namespace Dalrazo.Api.Integraciones.ProcesosDalrazo;
public class Modulo : IModulo
{
  #region *** METODOS IModulo ***
  public void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno) 
  { }
  public void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno)
  { }
  #endregion
}
