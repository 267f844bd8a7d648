// Stand-in for Borland's VCL.NET runtime (Borland.Vcl.dll), unit Classes: component registration
// and the TComponent data (owner, owned components, name, tag, state) that the component keeps
// through TComponentHelper. Streaming, designer and action plumbing keep VCL's plain defaults.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl.Classes
{
    public class Unit
    {
        /// <summary>Set by the host (the IDE) to receive the classes that packages register.</summary>
        public static Action<string, __na21253d601aa31a4612b438b[]> RegisterComponentsProc;

        public static void RegisterComponents(string Page, __na21253d601aa31a4612b438b[] ComponentClasses)
        {
            if (RegisterComponentsProc == null)
            {
                // This stub throws InvalidOperationException when no host is set, where VCL raises
                // EComponentError for the unset RegisterComponentsProc.
                throw new InvalidOperationException("Components can be registered only by a host that sets RegisterComponentsProc");
            }
            RegisterComponentsProc(Page, ComponentClasses);
        }
    }

    public delegate void TNotifyEvent(object Sender);
    public delegate void TGetChildProc(Component Child);
    public delegate void TWndMethod(Borland.Vcl.Messages.TMessage Message);

    public enum TOperation
    {
        opInsert,
        opRemove,
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TComponentNameAttribute : Attribute
    {
    }

    public class EOutOfResources : Exception
    {
        public EOutOfResources(string Msg) : base(Msg)
        {
        }
    }

    public class TFiler
    {
    }

    public class TReader : TFiler
    {
    }

    public class TWriter : TFiler
    {
    }

    public class TBasicAction : Component
    {
    }

    public interface IDesignerNotify
    {
    }

    /// <summary>TComponent's overridable methods, as a component implements them.</summary>
    public interface __nf5c2e5201f92e8f1eee2e061
    {
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    /// <summary>TPersistent's overridable methods, as a component implements them.</summary>
    public interface __n25f2fd84ce619450d147d096
    {
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
        void AssignTo(MarshalByRefObject Dest);
    }

    /// <summary>What VCL keeps of a component beside the .NET Component.</summary>
    public class TComponentSite
    {
        public const int csDestroying = 0x08;
        public const int csDesigning = 0x10;

        public Component Owner;
        public readonly List<Component> Components = new List<Component>();
        public readonly List<Component> FreeNotifies = new List<Component>();
        public string Name = "";
        public object Tag = 0;
        public int ComponentState;
    }

    public static class TComponentHelper
    {
        static readonly ConditionalWeakTable<Component, TComponentSite> Sites = new ConditionalWeakTable<Component, TComponentSite>();

        public static TComponentSite GetSiteObject(Component Self)
        {
            return Sites.GetOrCreateValue(Self);
        }

        public static void Create(Component Self, Component AOwner)
        {
            Self.Disposed += (Sender, Args) => HandleDisposed(Self, Sender, Args);
            if (AOwner != null)
            {
                InsertComponent(AOwner, Self);
            }
        }

        /// <summary>A disposed component leaves its owner and tells those that asked for it.</summary>
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args)
        {
            TComponentSite Site = GetSiteObject(Self);
            foreach (Component Other in Site.FreeNotifies.ToArray())
            {
                Notify(Other, Self, TOperation.opRemove);
            }
            if (Site.Owner != null)
            {
                RemoveComponent(Site.Owner, Self);
            }
        }

        public static int get_ComponentState(Component Self)
        {
            return GetSiteObject(Self).ComponentState;
        }

        public static void SetDesigning(Component Self, bool Value, bool SetChildren)
        {
            TComponentSite Site = GetSiteObject(Self);
            Site.ComponentState = Value ? Site.ComponentState | TComponentSite.csDesigning : Site.ComponentState & ~TComponentSite.csDesigning;
            if (SetChildren)
            {
                foreach (Component Child in Site.Components)
                {
                    SetDesigning(Child, Value, true);
                }
            }
        }

        public static string GetName(Component Self)
        {
            return GetSiteObject(Self).Name;
        }

        public static void SetName(Component Self, string NewName)
        {
            // This stub stores any string, including one that is not an identifier or that another
            // component of the owner already uses; VCL checks the name and raises EComponentError
            // on a bad or duplicate name.
            if (GetName(Self) != NewName)
            {
                ChangeName(Self, NewName);
            }
        }

        public static void ChangeName(Component Self, string NewName)
        {
            GetSiteObject(Self).Name = NewName ?? "";
        }

        public static void ChangeComponentName(Component Instance, string NewName)
        {
            ChangeName(Instance, NewName);
        }

        public static bool stored_Name(Component Self)
        {
            return GetName(Self) != "";
        }

        public static string GetNamePath(Component Self)
        {
            return GetName(Self);
        }

        public static object GetTag(Component Self)
        {
            return GetSiteObject(Self).Tag;
        }

        public static void SetTag(Component Self, object Value)
        {
            GetSiteObject(Self).Tag = Value;
        }

        public static MarshalByRefObject GetOwner(Component Self)
        {
            return GetSiteObject(Self).Owner;
        }

        public static void InsertComponent(Component Self, Component AComponent)
        {
            TComponentSite Child = GetSiteObject(AComponent);
            if (Child.Owner != null)
            {
                RemoveComponent(Child.Owner, AComponent);
            }
            // This stub runs no ValidateContainer or ValidateRename check, and the child does not
            // take on the owner's csDesigning state, where VCL's InsertComponent does both.
            GetSiteObject(Self).Components.Add(AComponent);
            Child.Owner = Self;
            Notify(Self, AComponent, TOperation.opInsert);
        }

        public static void RemoveComponent(Component Self, Component AComponent)
        {
            Notify(Self, AComponent, TOperation.opRemove);
            GetSiteObject(Self).Components.Remove(AComponent);
            GetSiteObject(AComponent).Owner = null;
        }

        /// <summary>The owned component of that name, compared as VCL does, without case.</summary>
        public static Component FindComponent(Component Self, string AName)
        {
            if (!string.IsNullOrEmpty(AName))
            {
                foreach (Component Child in GetSiteObject(Self).Components)
                {
                    if (string.Equals(GetName(Child), AName, StringComparison.OrdinalIgnoreCase))
                    {
                        return Child;
                    }
                }
            }
            return null;
        }

        static void Notify(Component Target, Component AComponent, TOperation Operation)
        {
            __nf5c2e5201f92e8f1eee2e061 Overridden = Target as __nf5c2e5201f92e8f1eee2e061;
            if (Overridden != null)
            {
                Overridden.Notification(AComponent, Operation);
            }
            else
            {
                Notification(Target, AComponent, Operation);
            }
        }

        /// <summary>
        /// A removed component is dropped from this one's free notifications, and the owned
        /// components hear of it too.
        /// </summary>
        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            TComponentSite Site = GetSiteObject(Self);
            if (Operation == TOperation.opRemove && AComponent != null)
            {
                Site.FreeNotifies.Remove(AComponent);
            }
            foreach (Component Child in Site.Components.ToArray())
            {
                Notify(Child, AComponent, Operation);
            }
        }

        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (AComponent != null && AComponent != Self)
            {
                AddOnce(GetSiteObject(Self).FreeNotifies, AComponent);
                AddOnce(GetSiteObject(AComponent).FreeNotifies, Self);
            }
        }

        static void AddOnce(List<Component> Components, Component AComponent)
        {
            if (!Components.Contains(AComponent))
            {
                Components.Add(AComponent);
            }
        }

        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            GetSiteObject(Self).FreeNotifies.Remove(AComponent);
            GetSiteObject(AComponent).FreeNotifies.Remove(Self);
        }

        public static void Destroying(Component Self)
        {
            TComponentSite Site = GetSiteObject(Self);
            if ((Site.ComponentState & TComponentSite.csDestroying) == 0)
            {
                Site.ComponentState |= TComponentSite.csDestroying;
                foreach (Component Child in Site.Components)
                {
                    Destroying(Child);
                }
            }
        }

        /// <summary>Disposes every owned component, the last one first.</summary>
        public static void DestroyComponents(Component Self)
        {
            List<Component> Components = GetSiteObject(Self).Components;
            while (Components.Count > 0)
            {
                Component Child = Components[Components.Count - 1];
                RemoveComponent(Self, Child);
                Child.Dispose();
            }
        }

        // Streaming, designer and action plumbing: VCL's plain defaults.
        public static void DefineProperties(Component Self, TFiler Filer) { }
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
        public static Component GetChildOwner(Component Self) { return null; }
        public static Component GetChildParent(Component Self) { return Self; }
        public static void Loaded(Component Self) { }
        public static void PaletteCreated(Component Self) { }
        public static void ReadState(Component Self, TReader Reader) { }
        public static void WriteState(Component Self, TWriter Writer) { }
        public static void SetAncestor(Component Self, bool Value) { }
        public static void SetInline(Component Self, bool Value) { }
        public static void SetDesignInstance(Component Self, bool Value) { }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void Updating(Component Self) { }
        public static void Updated(Component Self) { }
        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName) { }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        /// <summary>
        /// This stub always returns false and never asks the action to handle this component, where
        /// VCL's TComponent runs the action when it handles the component as target and then
        /// returns true; UpdateAction is the same.
        /// </summary>
        public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }
        public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }
        public static Component GetParentComponent(Component Self) { return null; }
        public static bool HasParent(Component Self) { return false; }
        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetComponentParent(Component Instance, Component Parent) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static bool IsImplementorOf(Component Self, object I) { return I == Self; }
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation) { return false; }
        public static void UpdateRegistry(__na21253d601aa31a4612b438b Self, bool Register, string ClassID, string ProgID) { }
    }

    public static class TPersistentHelper
    {
        public static void Assign(Component Self, MarshalByRefObject Source)
        {
            if (Source is __n25f2fd84ce619450d147d096)
            {
                ((__n25f2fd84ce619450d147d096) Source).AssignTo(Self);
            }
            else
            {
                AssignTo(Source, Self);
            }
        }

        /// <summary>Nothing knows how to copy between these two, as TPersistent reports.</summary>
        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
        {
            // This stub throws InvalidCastException, where VCL's TPersistent raises EConvertError
            // with this same message.
            throw new InvalidCastException(string.Format("Cannot assign a {0} to a {1}", Self == null ? "nil" : Self.GetType().Name, Dest.GetType().Name));
        }

        public static IDesignerNotify GetRootDesigner(Component Self)
        {
            return null;
        }
    }
}
