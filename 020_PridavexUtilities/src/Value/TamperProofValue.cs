using System;
using System.Text;
using System.Security.Cryptography;
using System.Xml;

namespace Pridavex.Utilities.Value
{
    // ****************************************************************************
    /// <summary>
    /// Provides a simple generic class that uses a checksum to try and detect
    /// unauthorized changes.  Useful when used with config files, where you want
    /// some way of detecting whether or not a user has tampered with the value (even
    /// if not successful).  Do not use this if you need security... it is not
    /// secure.
    /// </summary>
    public class TamperProofValue<T>
    {
      // ************************************************************ PROPERTIES *************************
      private T _Value;
      public T Value
      {
         get
         {
            return (_Value);
         }
         set
         {
            _Value = value;

            //Recalculate our checksum
            HashAlgorithm OurHash = new SHA1CryptoServiceProvider();
            ASCIIEncoding Encode = new ASCIIEncoding();

            _CalculatedCheckSum =
               Convert.ToBase64String(OurHash.ComputeHash(Encode.GetBytes(_Value.ToString())));

            //Because this is new -- set our recorded one to the same value, since we're not
            //deserializing.
            _RecordedCheckSum = _CalculatedCheckSum;
         }
      }

      // ************************************************************ PROPERTIES *************************
      private string _RecordedCheckSum;
      public string RecordedCheckSum
      {
         get
         {
            return (_RecordedCheckSum);
         }
         set
         {
            _RecordedCheckSum = value;
         }
      }

      // ************************************************************ PROPERTIES *************************
      private string _CalculatedCheckSum;
      public string CalculatedCheckSum
      {
         get
         {
            return (_CalculatedCheckSum);
         }
      }

      // ************************************************************ PROPERTIES *************************
      public bool IsValid
      {
         get
         {
            return (RecordedCheckSum == CalculatedCheckSum);
         }
      }

      // ************************************************************ METHODS ****************************
      public void ReadXml(XmlReader r)
      {
         //Read until we reach the TPV or TamperProofValue tag.  Anything between we
         //assume is garbage that we don't care about.  Keep reading until we reach
         //our ending tag, then break out of the while loop
         while (r.Name != "TPV" && r.Name != "TamperProofValue" && !r.EOF)
         {
            r.Read();
         }

         //Convert back to expected type
         Value = (T)Convert.ChangeType(r.GetAttribute("Value"), typeof(T));

         //Set the other part -- this is what we recorded
         _RecordedCheckSum = r.GetAttribute("CheckSum");
      }

      // ************************************************************ METHODS ****************************
      public void WriteXml(XmlWriter w)
      {
         /*
          * Sample XmlWriter XML Output:
          * <TamperProofValue>
          *   <TPV Value="5" CheckSum="lqzJhvqMSC4C0OlJXV9Fa4RCBBg="></TPV>
          * </TamperProofValue>
          */

         w.WriteStartElement("TPV");

         w.WriteAttributeString("Value", _Value.ToString());
         w.WriteAttributeString("CheckSum", _CalculatedCheckSum);

         w.WriteEndElement();
      }
   }
}
