/*
 * Initializes a sample module against a fresh Unity container. It then prints the class's
 * description, the Initialize method's description, and the entries string read back from the
 * module that the container resolves.
 */
using System;
using BxServiceBrokerWebAPIBase;
using Unity;

namespace ModuleExample {
  /// <summary>A sample Web API module.</summary>
  [WebAPIDescription("Sample module of the service broker")]
  public class SampleModule : IWebAPIModuleBase {
    public string Entries { get; private set; }

    [WebAPIDescription("Keeps the database entries and registers the module")]
    public void Initialize(IUnityContainer unity, string serializedDatabaseEntries) {
      Entries = serializedDatabaseEntries;
      // Registering this instance makes a later Resolve of the interface return this same object,
      // which lets Main cast the result back to SampleModule.
      unity.RegisterInstance<IWebAPIModuleBase>(this);
    }
  }

  public static class Program {
    public static void Main(string[] args) {
      var container = new UnityContainer();
      // With no arguments the entries are empty, so the last output line is blank.
      new SampleModule().Initialize(container, args.Length > 0 ? args[0] : "");
      var type = typeof(SampleModule);
      Console.WriteLine(((WebAPIDescription)Attribute.GetCustomAttribute(type, typeof(WebAPIDescription))).Text);
      var method = type.GetMethod(nameof(SampleModule.Initialize));
      Console.WriteLine(((WebAPIDescription)Attribute.GetCustomAttribute(method, typeof(WebAPIDescription))).Text);
      Console.WriteLine(((SampleModule)container.Resolve<IWebAPIModuleBase>()).Entries);
    }
  }
}
