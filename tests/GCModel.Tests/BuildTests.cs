using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace GCModel.Tests
{
    public class BuildTests
    {
        [Fact]
        public void EverythingConfigurationBuildsAModel()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            GasChromatograph gc = new GasChromatograph(context);
            Assert.NotNull(gc.ContextualMethod);
        }
    }
}
