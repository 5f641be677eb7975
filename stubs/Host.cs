// Stand-in for the API host's contracts: module discovery, repository registration and the
// integrations' repository interfaces.
using Dalrazo.Inyecciones.Configuraciones;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Dalrazo.Inyecciones.Configuraciones
{
  public class ProveedorDeOpcionesDeConfiguracion { }
  public class ProveedorDeOpcionesDeInyeccion { }
}

namespace Dalrazo.Inyecciones.Modelos
{
  public interface IModulo
  {
    void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno);
    void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno);
  }
}

namespace Dalrazo.CasosDeUso.Atributos
{
  /// <summary>
  /// The host registers the class under Interfaz with Duracion.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class RepositorioAttribute(Type p_interfaz, ServiceLifetime p_duracion) : Attribute
  {
    public Type Interfaz => p_interfaz;
    public ServiceLifetime Duracion => p_duracion;
  }
}

namespace Dalrazo.Api.Integraciones.Abstracciones.Repositorios
{
  public interface IGeneral
  {
    decimal? DamePrecioNeto(string p_empgrupo_cod, string p_emp_cod, string p_tip_vc, int? p_ggclipr_cod, string p_gaart_cod, decimal? p_c_uni1);
  }

  public interface IRepositorioDalrazoDeArticulos
  {
    record Existencias(decimal Stotal, decimal? RestoOrd, decimal? RestoCte);
    enum VerificacionArticulo { CorrectaConSeries, Correcta, ArticuloNoValido, AlmacenNoValido }
    Existencias DameExistencias(string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod);
    VerificacionArticulo VerificaEmpresa(string p_empgrupo_cod);
    VerificacionArticulo VerificaArticulo(string p_empgrupo_cod, string p_gaart_cod);
    VerificacionArticulo VerificaAlmacen(string p_empgrupo_cod, string p_gaart_cod, string p_gaalmnom_cod);
  }
}
