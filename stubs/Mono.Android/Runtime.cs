// Stand-in for Mono.Android's Android.Runtime and Java.Interop: no Java VM runs here, so the Java objects live in
// one table of this process (a handle is a key into it, 0 is null) and the Java classes are those of this assembly.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) : this (name, null, null) {}
		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef }

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged, whereas Mono.Android's version wraps it so that a
		/// managed exception thrown in the callback is handed to Java instead of escaping across
		/// the native boundary.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}

	public static class JNIEnv {
		static readonly ConcurrentDictionary<IntPtr, object> objects = new ConcurrentDictionary<IntPtr, object> ();
		internal static readonly ConcurrentDictionary<IntPtr, Java.Lang.Object> peers = new ConcurrentDictionary<IntPtr, Java.Lang.Object> ();
		static long last;

		internal static IntPtr NewRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = (IntPtr) Interlocked.Increment (ref last);
			objects [handle] = value;
			return handle;
		}

		internal static object Deref (IntPtr handle) => objects.GetValueOrDefault (handle);

		// A handle passes as it is; a peer or framework object gives its own; any other Java object gets a new one.
		internal static IntPtr ToHandle (object value) => value is IntPtr handle ? handle : value is Java.Lang.Object peer ? peer.Handle : NewRef (value);

		public static IntPtr NewString (string value) => NewRef (value);
		/// <summary>
		/// The transfer argument is ignored and the table entry is kept, whereas in Mono.Android,
		/// TransferLocalRef makes GetString also delete the local reference.
		/// </summary>
		public static string GetString (IntPtr handle, JniHandleOwnership transfer) => (string) Deref (handle);
		public static IntPtr NewArray (Array array) => NewRef (array);
		/// <summary>
		/// Returns the stored array itself and ignores elementType and transfer, whereas
		/// Mono.Android copies the Java array into a new managed array of that element type.
		/// </summary>
		public static Array GetArray (IntPtr handle, JniHandleOwnership transfer, Type elementType) => (Array) Deref (handle);
		public static void CopyArray (Array source, IntPtr destination) => Array.Copy (source, (Array) Deref (destination), source.Length);
		public static void CopyArray (IntPtr source, Array destination) => Array.Copy ((Array) Deref (source), destination, destination.Length);
		public static IntPtr ToLocalJniHandle (Java.Lang.Object value) => value == null ? IntPtr.Zero : value.Handle;

		public static void DeleteLocalRef (IntPtr handle) => objects.TryRemove (handle, out _);

		/// <summary>
		/// The signature is ignored and the matching C# class's parameterless constructor runs,
		/// whereas JNI picks the Java constructor that the signature names.
		/// </summary>
		public static IntPtr StartCreateInstance (string jniClassName, string signature) => NewRef (Create (jniClassName));

		// The Java constructor has run in StartCreateInstance.
		public static void FinishCreateInstance (IntPtr handle, string signature) {}

		internal static Type JavaClass (string jniClassName) => typeof (JNIEnv).Assembly.GetType (jniClassName.Replace ('/', '.').Replace ('$', '+'));

		// An instance of the Java class; where this assembly has none (a C# implementation), a plain Java object.
		internal static object Create (string jniClassName, params object[] args)
		{
			var type = JavaClass (jniClassName);
			// The constructor is chosen by argument count alone, so two constructors with the same
			// count make Single throw, whereas JNI would tell them apart by signature.
			return type == null ? new object () : type.GetConstructors ().Single (c => c.GetParameters ().Length == args.Length).Invoke (args);
		}

		internal static object Call (object target, string name, params object[] args) => Call (target.GetType (), target, name, args);

		static object Call (Type type, object target, string name, object[] args)
		{
			return type.GetMethods ().Single (m => m.Name == name && m.GetParameters ().Length == args.Length).Invoke (target, args);
		}

		// encodedMember is "name.signature", as the bindings write it.
		internal static unsafe object Invoke (Type type, object target, string encodedMember, JniArgumentValue* parameters)
		{
			int dot = encodedMember.IndexOf ('.');
			return Call (type, target, encodedMember.Substring (0, dot), Decode (encodedMember.Substring (dot + 1), parameters));
		}

		internal static unsafe object[] Decode (string signature, JniArgumentValue* parameters)
		{
			return Kinds (signature).Select ((kind, i) => kind switch {
				'I' => parameters [i].i,
				'F' => parameters [i].f,
				'Z' => parameters [i].z,
				_ => Deref (parameters [i].l),
			}).ToArray ();
		}

		// The parameters' kinds: 'L' for an object or array, else the primitive's letter.
		static List<char> Kinds (string signature)
		{
			var kinds = new List<char> ();
			for (int i = 1; signature [i] != ')'; i++) {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				kinds.Add (signature [start] == '[' ? 'L' : signature [start]);
			}
			return kinds;
		}

		// Java calls a method of the object behind handle, which a C# class implements: as the host does, through the
		// connector that the interface method's [Register] names. Object arguments may be given as handles.
		public static void CallVoidMethod (IntPtr handle, string name, string signature, params object[] args)
		{
			var register = peers [handle].GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.Select (m => m.GetCustomAttribute<RegisterAttribute> ())
				.First (r => r != null && r.Name == name && r.Signature == signature);
			var connector = register.Connector.Split (':', 2);
			var handler = (Delegate) Type.GetType (connector [1], true).GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
			var kinds = Kinds (signature);
			handler.DynamicInvoke (new object [] { IntPtr.Zero, handle }.Concat (args.Select ((a, i) => kinds [i] == 'L' ? ToHandle (a) : a)).ToArray ());
		}
	}
}

namespace Java.Interop
{
	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[FieldOffset (0)] internal IntPtr l;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal bool z;

		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (bool value) : this () { z = value; }
	}

	public readonly record struct JniObjectReference (IntPtr Handle);

	public sealed record JniType (JniObjectReference PeerReference);

	public class JniPeerMembers {
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => new JniType (new JniObjectReference (JNIEnv.NewRef (JNIEnv.JavaClass (JniPeerTypeName))));
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }

		public sealed class JniInstanceMethods (JniPeerMembers members) {
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JNIEnv.NewRef (JNIEnv.Create (members.JniPeerTypeName, JNIEnv.Decode (constructorSignature, parameters))));
			}

			// The Java constructor has run in StartCreateInstance.
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaObject self, JniArgumentValue* parameters) {}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
			{
				return new JniObjectReference (JNIEnv.ToHandle (InvokeVirtual (encodedMember, self, parameters)));
			}

			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => InvokeVirtual (encodedMember, self, parameters);

			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => InvokeVirtual (encodedMember, self, parameters);

			unsafe object InvokeVirtual (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
			{
				var target = JNIEnv.Deref (self.Handle);
				return JNIEnv.Invoke (target.GetType (), target, encodedMember, parameters);
			}
		}

		public sealed class JniStaticMethods (JniPeerMembers members) {
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters)
			{
				return (bool) JNIEnv.Invoke (JNIEnv.JavaClass (members.JniPeerTypeName), null, encodedMember, parameters);
			}
		}
	}
}
