/*
 * Tests that a module initialized against a Unity container resolves back through its interface
 * with the entries it was given. They also check that WebAPIDescription texts can be read by
 * reflection from the class and its Initialize method. TestModule mirrors the sample module's
 * register-on-initialize pattern.
 */
using System;
using Unity;
using Xunit;

namespace BxServiceBrokerWebAPIBase.Tests {
  [WebAPIDescription("Test module")]
  public class TestModule : IWebAPIModuleBase {
    public string Entries { get; private set; }

    [WebAPIDescription("Test method")]
    public void Initialize(IUnityContainer unity, string serializedDatabaseEntries) {
      Entries = serializedDatabaseEntries;
      unity.RegisterInstance<IWebAPIModuleBase>(this);
    }
  }

  public class WebAPIBaseTests {
    [Fact]
    public void InitializedModuleResolvesFromUnityContainerWithItsEntries() {
      var container = new UnityContainer();
      new TestModule().Initialize(container, "crm=Server=db1");
      // Assert.IsType fails unless the resolved object is exactly the TestModule registered during
      // Initialize.
      var module = Assert.IsType<TestModule>(container.Resolve<IWebAPIModuleBase>());
      Assert.Equal("crm=Server=db1", module.Entries);
    }

    [Fact]
    public void DescriptionIsReadBackFromClassAndMethodOnly() {
      var type = typeof(TestModule);
      Assert.Equal("Test module", ((WebAPIDescription)Attribute.GetCustomAttribute(type, typeof(WebAPIDescription))).Text);
      var method = type.GetMethod(nameof(TestModule.Initialize));
      Assert.Equal("Test method", ((WebAPIDescription)Attribute.GetCustomAttribute(method, typeof(WebAPIDescription))).Text);
      // Reads the attribute's own AttributeUsage to confirm that it is valid on classes and
      // methods and on no other target.
      var usage = (AttributeUsageAttribute)Attribute.GetCustomAttribute(typeof(WebAPIDescription), typeof(AttributeUsageAttribute));
      Assert.Equal(AttributeTargets.Class | AttributeTargets.Method, usage.ValidOn);
    }
  }
}
