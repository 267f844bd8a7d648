/*
 * Unit class for the DalraRio package: its static constructor runs the class constructors of the
 * runtime units it depends on, in a fixed order, and then the empty Initialize. Register puts the
 * idle timer component on the designer palette.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace DalraRio.Units
{
  public sealed class DalraRio
  {
    public const byte Precision = 10;

    public static void Register()
    {
      // Registers the metaclass held in TDalraRio.TDalraRioClass.IdleTimerInstance on the Example
      // Components palette page; the static constructor does not call Register, so it runs only
      // when called.
      Borland.Vcl.Units.Classes.RegisterComponents("Example Components", new Borland.Delphi.__na21253d601aa31a4612b438b[] { TDalraRio.TDalraRioClass.IdleTimerInstance });
    }

    public static void Initialize()
    {
    }

    static DalraRio()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      global::DalraRio.Units.DalraRio.Initialize();
    }
  }
}
