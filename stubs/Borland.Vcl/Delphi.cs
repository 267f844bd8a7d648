// Stand-in for Borland's VCL.NET runtime (Borland.Delphi.dll): the class-reference base, the
// attributes and TObjectHelper that the component calls, written on .NET reflection.
using System;
using System.Reflection;

namespace Borland.Delphi
{
    /// <summary>
    /// A class reference (Delphi's TClass): the type its instances have and the class reference
    /// of its parent class.
    /// </summary>
    public class __na21253d601aa31a4612b438b
    {
        protected internal RuntimeTypeHandle FInstanceTypeHandle;
        protected internal __na21253d601aa31a4612b438b FClassParent;
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public TUnitNameAttribute(string UnitName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TAliasTypeAttribute : Attribute
    {
        public TAliasTypeAttribute(Type AliasType)
        {
        }
    }
}

namespace Borland.Delphi.System
{
    public class Unit
    {
    }

    /// <summary>Marks a value that Delphi treats as a Variant.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class VariantAttribute : Attribute
    {
    }

    /// <summary>TObject's methods, given the instance or its class reference.</summary>
    public static class TObjectHelper
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static Type InstanceType(__na21253d601aa31a4612b438b Self)
        {
            return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
        }

        public static string ClassName(__na21253d601aa31a4612b438b Self)
        {
            return InstanceType(Self).Name;
        }

        public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self)
        {
            return Self.FClassParent;
        }

        public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
        {
            return InstanceType(Self);
        }

        public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
        {
            return AClass != null && InstanceType(AClass).IsAssignableFrom(InstanceType(Self));
        }

        public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, string AName)
        {
            return InstanceType(Self).GetMethod(AName, Members | BindingFlags.IgnoreCase);
        }

        public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
        {
            return ACode == null ? "" : ACode.Name;
        }

        /// <summary>
        /// The shared class reference of the instance's class: the static field that its nested
        /// class-reference class keeps of its own type.
        /// </summary>
        public static __na21253d601aa31a4612b438b ClassType(object Self)
        {
            foreach (Type Nested in Self.GetType().GetNestedTypes())
            {
                if (typeof(__na21253d601aa31a4612b438b).IsAssignableFrom(Nested))
                {
                    foreach (FieldInfo Field in Nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (Field.FieldType == Nested)
                        {
                            return (__na21253d601aa31a4612b438b) Field.GetValue(null);
                        }
                    }
                }
            }
            return null;
        }

        public static object FieldAddress(object Self, string AName)
        {
            return Self.GetType().GetField(AName, Members | BindingFlags.IgnoreCase);
        }

        /// <summary>No class here declares message methods, so no message is handled.</summary>
        public static void Dispatch(object Self, ref object Message)
        {
        }

        public static void Free(object Self)
        {
            IDisposable Disposable = Self as IDisposable;
            if (Disposable != null)
            {
                Disposable.Dispose();
            }
        }
    }
}
