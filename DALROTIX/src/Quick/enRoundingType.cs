/*
 * Names the rounding modes: nearest, up, down, or none.
 */
namespace DALROTIX.Quick
{
      #region Using statements
      #endregion
  
      //====================
      public enum enRoundingType
      {
          Nearest,
          Up,
          Down,
          None
      }
}
