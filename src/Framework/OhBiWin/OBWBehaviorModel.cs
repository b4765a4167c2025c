/*
 * Names a behavior by its type string. It is stored as a Behavior XML element with a type
 * attribute, and as protobuf field 1.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace Framework.OhBiWin {
	[Serializable]
	[XmlType("Behavior")]
	[ProtoContract]
	public class OBWBehaviorModel {
		#region Constructors

		public OBWBehaviorModel() {
		}

		public OBWBehaviorModel(string type) {
			Type = type;
		}

		#endregion

		#region Members

		[XmlAttribute("type")]
		[ProtoMember(1)]
		public string Type { get; set; }

		#endregion
	}
}
