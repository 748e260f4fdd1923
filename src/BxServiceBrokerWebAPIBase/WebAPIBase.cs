using System;
using System.Collections.Generic;

namespace BxServiceBrokerWebAPIBase {
  #region Описание модуля
  /// <summary>
  /// This file contains the Web API base classes and interfaces.
  /// Note that this file may contain also implementation (not interface) classes. These ones are exceptions.
  /// </summary>
  public class WebAPIBase {
    /// <summary>Свойство объекта ClientDatabase, задающее код текущей БД.</summary>
    public const string PROP_DATABASE = "BX_DATABASE";
    /// <summary>Свойство объекта ClientDatabase, задающее код текущего пользователя.</summary>
    public const string PROP_USER = "BX_USER";
    /// <summary>Свойство объекта ClientDatabase, задающее маркер текущего доступа.</summary>
    public const string PROP_ACCESSTOKEN = "BX_ACCESSTOKEN";

    /// <summary>
    /// Environment variable that should be set if the diagnostics logs are needed.
    /// The diagnostics logs should be enabled when the inproc application server
    /// is running in a native thread without AppDomain settings. In this case the location of
    /// the logs will be set to the value of this environment variable.
    /// </summary>
    public const string DIAGNOSTICSLOGDIRENV = "BXSBDIAGLOG";

  }
  #endregion Описание модуля

  #region Вспомогательные объекты
  /// <summary>
  /// An information about current task for access check.
  /// </summary>
  public interface IActionTaskInfoAccess {
    /// Идентификатор задачи: GUID или обычный ID
    string ID { get; set; }
    /// IP-адрес и порт клиента, с которым работает сервер в текущей задаче.
    string ClientAddress { get; set; }
    /// URI-path страницы according to URI standard, например "/WebAPI1/" (начиная с "/", если не пусто).
    string Page { get; set; }
    /// Название базы данных mySpace из URI запроса Web API.
    string Company { get; set; }
    /// Имя пользователя для входа.
    string Username { get; set; }
    /// IRequestMethod: GET/POST...
    string Method { get; set; }
    /// IO.getFirstLine.
    string RequestUri { get; set; }
    /// Пароль (только хеш) для входа.
    string Password { get; set; }
    /// Код пользовательского компьютера.
    string ClientDeviceID { get; set; }
    /// Имя пользовательского компьютера.
    string ClientDeviceName { get; set; }
    /// Код процесса, открывшего сессию.
    string ClientProcessID { get; set; }
    /// Пользователь, открывший сессию с данного компьютера.
    string ClientProcessUser { get; set; }
    /// Маркер доступа.
    string AccessToken { get; set; }
  }

  /// <summary>
  /// Interface to the web connection manager.
  /// </summary>
  public interface IWebAPIConnectionManager {
    /// <summary>
    /// Force closing of all connections of the user in an open mySpace database that use the access token.
    /// </summary>
    /// <param name="company"></param>
    /// <param name="accessToken"></param>
    bool QuitClient(string company, string accessToken);
  }

  /// <summary>
  /// Interface for checking the access of a module
  /// </summary>
  public interface IWebAPIModuleAccessChecker {
    /// <summary>
    /// Check the access of the task, company and module.
    /// </summary>
    /// <param name="pageTask"></param>
    bool CheckAccess(IActionTaskInfoAccess pageTask);

    /// <summary>
    /// Check the access of the task, company only.
    /// </summary>
    /// <param name="pageTask"></param>
    bool CheckCompany(IActionTaskInfoAccess pageTask);

    /// <summary>
    /// Maximal number of concurrent connections for the specified company
    /// </summary>
    /// <param name="company"></param>
    Dictionary<string, int> GetMaxConcurrentConnections(string company);

    /// <summary>
    /// The master module name for the given page task.
    /// </summary>
    /// <param name="pageTask"></param>
    string GetModule(IActionTaskInfoAccess pageTask);
  }

  #endregion Вспомогательные объекты

  #region Описание конструктора модуля
  /// <summary>Класс-атрибут, определяющий описание модуля</summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
  public class WebAPIDescription : Attribute {
    /// <summary>
    /// Backing field for Text. It is assigned only in the constructor and has no setter, so the
    /// description cannot change once the attribute instance exists. The AttributeUsage above
    /// allows only classes and methods as targets. It leaves AllowMultiple at its default of false,
    /// so each target can carry at most one description.
    /// </summary>
    private string myText;
    /// <summary>Описание</summary>
    public string Text { get { return myText; } }
    /// <summary>Constructor</summary>
    public WebAPIDescription(string text) {
      // The text is stored exactly as passed, with no check. Null or empty strings are accepted,
      // so code that reads Text must handle both. Attribute constructor arguments must be
      // compile-time constants, so the description is fixed when the module is built, not at run
      // time.
      myText = text;
    }
  }

  /// <summary>
  /// Интерфейс модуля
  /// </summary>
  public interface IWebAPIModuleBase {
    /// <summary>Инициализировать модуль. Обязательная ручная процедура.</summary>
    void Initialize(Unity.IUnityContainer unity, string serializedDatabaseEntries);
  }

  #endregion Описание конструктора модуля
}
