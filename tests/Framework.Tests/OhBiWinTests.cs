/*
 * Checks the OhBiWin anchor helpers, the event descriptions built from OBWBehaviorEventAttribute,
 * and the two serialized forms of OBWBehaviorModel. Each test states the expected behavior through
 * worked values rather than calling into shared setup.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Framework.OhBiWin;
using ProtoBuf;
using Xunit;

namespace Framework.Tests {
	public class OhBiWinTests {
		[Fact]
		public void AnchorBitfieldNeedsEverySideOfTheTest() {
			// IsAnchored holds only when every flag in its argument is set. With Left|Top, Top
			// alone passes but Top|Right fails on the missing Right. An empty test (None) passes
			// even on None.
			var anchor = AnchorBitfield.Left | AnchorBitfield.Top;
			Assert.True(anchor.IsAnchored(AnchorBitfield.Left | AnchorBitfield.Top));
			Assert.True(anchor.IsAnchored(AnchorBitfield.Top));
			Assert.False(anchor.IsAnchored(AnchorBitfield.Top | AnchorBitfield.Right));
			Assert.True(AnchorBitfield.None.IsAnchored(AnchorBitfield.None));
		}

		[Fact]
		public void AnchorPointCornersCountForBothSides() {
			// A corner counts for both of its sides, an edge point such as Top for its own side
			// only, and Center for none.
			Assert.True(OBWAnchorPoint.TopLeft.IsAnchoredLeft() && OBWAnchorPoint.TopLeft.IsAnchoredTop());
			Assert.True(OBWAnchorPoint.BottomRight.IsAnchoredRight() && OBWAnchorPoint.BottomRight.IsAnchoredBottom());
			Assert.False(OBWAnchorPoint.Top.IsAnchoredLeft() || OBWAnchorPoint.Top.IsAnchoredBottom());
			var center = OBWAnchorPoint.Center;
			Assert.False(center.IsAnchoredLeft() || center.IsAnchoredRight() || center.IsAnchoredTop() || center.IsAnchoredBottom());
		}

		[Fact]
		public void EventDescriptionPutsSenderFirst() {
			var attribute = new OBWBehaviorEventAttribute {
				EventName = "Clicked",
				ParamNameList = new[] { "x", "y" },
				ParamTypeList = new[] { typeof(int), typeof(float) }
			};
			// The asserts expect a "sender" parameter of the given type to be put ahead of the
			// listed ones, so two listed names give three parameters, with y at index 2.
			var description = attribute.GetDescription(typeof(OhBiWinTests));
			Assert.Equal("Clicked", description.Name);
			Assert.Equal(3, description.Parameters.Length);
			Assert.Equal("sender", description.Parameters[0].Name);
			Assert.Equal(typeof(OhBiWinTests), description.Parameters[0].Type);
			Assert.Equal("y", description.Parameters[2].Name);
			Assert.Equal(typeof(float), description.Parameters[2].Type);
		}

		[Fact]
		public void EventDescriptionWithoutListsOrWithUnevenLists() {
			// With neither list the expected result is no parameters at all, not even sender.
			// Lists of different lengths, or names without types, are expected to give null.
			Assert.Empty(new OBWBehaviorEventAttribute { EventName = "Shown" }.GetDescription(typeof(object)).Parameters);
			var uneven = new OBWBehaviorEventAttribute { ParamNameList = new[] { "x" }, ParamTypeList = new Type[0] };
			Assert.Null(uneven.GetDescription(typeof(object)));
			Assert.Null(new OBWBehaviorEventAttribute { ParamNameList = new[] { "x" } }.GetDescription(typeof(object)));
		}

		[Fact]
		public void BehaviorModelSerializesAsXmlAndProtobuf() {
			// The XML form is expected to use a Behavior element with the type as a "type"
			// attribute. The second half checks that protobuf reads the same Type back.
			var serializer = new XmlSerializer(typeof(OBWBehaviorModel));
			var writer = new StringWriter();
			serializer.Serialize(writer, new OBWBehaviorModel("Button"));
			Assert.Contains("<Behavior", writer.ToString());
			Assert.Contains("type=\"Button\"", writer.ToString());
			var read = (OBWBehaviorModel)serializer.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal("Button", read.Type);

			var stream = new MemoryStream();
			Serializer.Serialize(stream, new OBWBehaviorModel("Slider"));
			stream.Position = 0;
			Assert.Equal("Slider", Serializer.Deserialize<OBWBehaviorModel>(stream).Type);
		}
	}
}
