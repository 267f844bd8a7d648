/*
 * Byte-sized enum with two values, itApplication and itSystem.
 */
namespace DalraRio
{
  [Borland.Delphi.TUnitName(@"DalraRio")]
  public enum TIdleTimerKind : byte
  {
    itApplication = 0,
    itSystem = 1,
  }
}
