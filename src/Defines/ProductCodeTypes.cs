namespace DllProductCodeGenerator.Defines
{
  /// <summary>
  /// ProductCodeTypes define all types of ProductCode
  /// </summary>
  public class ProductCodeTypes
  {       
       /// <summary>
       /// Compared as text; "1" means unlimited for keyType but warranty for the warranty field, so
       /// the field decides the meaning.
       /// </summary>
       public const string KEY_TRIAL = "0";
       public const string KEY_UN_LIMITED = "1";

       public const string KEY_WARRANTY = "1";
       public const string KEY_UN_WARRANTY = "0";
    }
}
