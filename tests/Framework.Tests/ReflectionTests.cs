/*
 * Declares a small set of types to reflect over, then checks dotted-path reads and writes, type
 * lookup by name, params detection and finding types by parent. The types are public and live in
 * the test assembly, so lookups that search loaded assemblies find them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Framework.Reflection;
using Xunit;

namespace Framework.Tests {
	public enum ReflectedSpeed { Slow, Fast }

	public static class ReflectedSettings {
		public static int Volume = 7;
	}

	public struct ReflectedPoint {
		public int X;
	}

	public class ReflectedNode {
		public ReflectedNode Next;
		public ReflectedPoint Position;
		public ReflectedSpeed Speed;
		public bool Visible;
		public int Count { get; set; }
		public object Tag;

		public void Call(int plain, params object[] rest) {}
	}

	/// <summary>
	/// GetTypeByParent is run over this hierarchy: an abstract root, one concrete class, one
	/// abstract class and one open generic.
	/// </summary>
	public abstract class ReflectedShape {}
	public class ReflectedCircle : ReflectedShape {}
	public abstract class ReflectedPolygon : ReflectedShape {}
	public class ReflectedBox<T> : ReflectedShape {}

	public class ReflectionTests {
		[Fact]
		public void ReadsDottedPath() {
			// Paths walk member by member: "Next.Count" gives 3. A first segment that names a type
			// reads its static field, so "ReflectedSettings.Volume" gives 7. A null midway, here
			// Next.Next, gives null instead of throwing.
			var node = new ReflectedNode { Next = new ReflectedNode { Count = 3 } };
			Assert.Equal(3, node.GetReflectionValue("Next.Count"));
			Assert.Equal(7, node.GetReflectionValue("ReflectedSettings.Volume"));
			Assert.Null(node.GetReflectionValue("Next.Next.Count"));
		}

		[Fact]
		public void WritesDottedPathConvertingStrings() {
			var node = new ReflectedNode { Next = new ReflectedNode() };
			// Strings are expected to convert to the member's type. An enum can be written by
			// name, by qualified name or by number, so "0" gives Slow. Bools accept on, off or
			// True, and "42" sets an int property.
			Assert.True(node.SetReflectionValue("Next.Speed", "Fast"));
			Assert.Equal(ReflectedSpeed.Fast, node.Next.Speed);
			Assert.True(node.SetReflectionValue("Speed", "ReflectedSpeed.Fast"));
			Assert.Equal(ReflectedSpeed.Fast, node.Speed);
			Assert.True(node.SetReflectionValue("Speed", "0"));
			Assert.Equal(ReflectedSpeed.Slow, node.Speed);
			Assert.True(node.SetReflectionValue("Visible", "on"));
			Assert.True(node.Visible);
			Assert.True(node.SetReflectionValue("Visible", "off"));
			Assert.False(node.Visible);
			Assert.True(node.SetReflectionValue("Visible", true.ToString()));
			Assert.True(node.Visible);
			Assert.True(node.SetReflectionValue("Count", "42"));
			Assert.Equal(42, node.Count);
			var list = new List<int>();
			// A value that is not a string is expected to be stored as the same reference.
			Assert.True(node.SetReflectionValue("Tag", list));
			Assert.Same(list, node.Tag);
			// X lives in a struct field, so this passes only if the changed copy of Position is
			// written back into Next; an unknown member gives false.
			Assert.True(node.SetReflectionValue("Next.Position.X", "5"));
			Assert.Equal(5, node.Next.Position.X);
			Assert.False(node.SetReflectionValue("Missing", "1"));
		}

		[Fact]
		public void FindsTypeOfAnotherAssemblyByFullAndBareName() {
			// Lookup is expected to work by full name and by bare name, and to give null when no
			// loaded type matches.
			Assert.Equal(typeof(ReflectedNode), ReflectionHelper.GetType("Framework.Tests.ReflectedNode"));
			Assert.Equal(typeof(ReflectedNode), ReflectionHelper.GetType("ReflectedNode"));
			Assert.Null(ReflectionHelper.GetType("NoSuchReflectedType"));
		}

		[Fact]
		public void TellsParamsParameter() {
			// Only the second parameter of Call is declared params, so only it should report true.
			var parameters = typeof(ReflectedNode).GetMethod("Call").GetParameters();
			Assert.False(parameters[0].IsParams());
			Assert.True(parameters[1].IsParams());
		}

		[Fact]
		public void DetectsTypesByParent() {
			// Without the filter, four types are expected: the root, the circle, the polygon and
			// the open generic box. With it, only the concrete, non-generic circle is left.
			var all = TypeDetector.Default.GetTypeByParent<ReflectedShape>(false);
			Assert.Equal(4, all.Count);
			Assert.Contains(typeof(ReflectedBox<>), all);
			Assert.Equal(new[] { typeof(ReflectedCircle) }, TypeDetector.Default.GetTypeByParent<ReflectedShape>(true));

			// Current can be replaced, and setting it to null is expected to fall back to Default.
			TypeDetector.Current = new TypeDetector(new AssemblyDetector());
			Assert.NotSame(TypeDetector.Default, TypeDetector.Current);
			TypeDetector.Current = null;
			Assert.Same(TypeDetector.Default, TypeDetector.Current);
		}
	}
}
