/*
 * Event data that reports which RangeBar thumb was released and the integer value it had at that
 * point; both default to None and 0 until they are set.
 */
namespace OWLManager.OWLControl
{
   public class RangeBarThumbMouseUpEventArgs:System.EventArgs
   {
      /// <summary>
      /// None is the value reported when no thumb is assigned.
      /// </summary>
      public enum ThumbType
      {
         None,
         MinThumb,
         MaxThumb
      }
      public int Value
      {
         set
         {
            thumbValue = value;
         }
         get
         {
            return thumbValue;
         }
      }
      public ThumbType TouchThumb
      {
         set
         {
            touchThumb = value;
         }
         get
         {
            return touchThumb;
         }
      }
      public RangeBarThumbMouseUpEventArgs()
      {
      }
      private int thumbValue = 0;
      private ThumbType touchThumb = ThumbType.None;
   }
}
