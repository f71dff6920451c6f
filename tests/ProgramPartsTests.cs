/*
 * Checks that the flags enum is written to XML as its names in the service namespace, and that the
 * embedded resources load.
 */
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using TelviLia.net.mappoint.staging;
using Xunit;

namespace TelviLia.Tests
{
	public class ProgramPartsTests
	{
		[Fact]
		public void FlagsEnumIsWrittenAsItsNamesInTheServiceNamespace()
		{
			var writer = new StringWriter();
			// An object root with the enum as an extra type makes the serializer add an xsi:type
			// attribute naming it.
			new XmlSerializer(typeof(object), new[] { typeof(RouteResultMask) }).Serialize(writer, RouteResultMask.Itinerary | RouteResultMask.CalculatedRouteRepresentation);
			string xml = writer.ToString();
			Assert.Contains("=\"http://s.mappoint.net/mappoint-30/\"", xml);
			Assert.Contains(":RouteResultMask\"", xml);
			Assert.Contains(">Itinerary CalculatedRouteRepresentation<", xml);
		}

		[Fact]
		public void ResourceManagerFindsTheEmbeddedResources()
		{
			// Asks only for the invariant set, with no fallback to parent cultures.
			Assert.NotNull(Properties.Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false));
		}
	}
}
