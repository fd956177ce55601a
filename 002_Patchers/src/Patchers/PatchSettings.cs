namespace Patchers
{
     static class PatchSettings
    {
          /// <summary>
          /// Nothing in the shown code reads this value.
          /// </summary>
          public static bool IsPatchEnabled { get; set; }  = true; 
          
    }
}
