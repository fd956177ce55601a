namespace Patchers
{
     static class PatchSettings
    {
          /// <summary>
          /// Nothing reads this value.
          /// </summary>
          public static bool IsPatchEnabled { get; set; }  = true; 
          
    }
}
