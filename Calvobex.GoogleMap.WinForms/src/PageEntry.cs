/*
 * Holds a two-character name that is read from and written to a binary stream as exactly two
 * chars. The Name setter keeps the previous value when given anything other than exactly MaxDepth
 * characters, so a bad read never replaces an accepted name.
 */
using System.IO;
using System.Text;

  internal class PageEntry : SerializableBase
  {
    private string numCode;

    internal const int MaxDepth = 2;

    internal string Name
    {
      get
      {
        return this.numCode;
      }
      set
      {
        // Rejected values leave the field unchanged: "A" or "ABC" are ignored, while "AB" is
        // stored.
        bool isNull = string.IsNullOrEmpty(value);
        
        if (isNull || value.Length != MaxDepth)
        {
          return;
        }
        
        this.numCode = value;
      }
    }
    
    internal PageEntry()
    {
      this.numCode = KeywordParam.PartialAvailable;
    }

    internal override void Deserialize(BinaryReader qrCode)
    {
      StringBuilder sb = new StringBuilder();

      sb.Append(qrCode.ReadChar());

      sb.Append(qrCode.ReadChar());

      this.Name = sb.ToString();
    }
    
    internal override void Serialize(BinaryWriter qrCode)
    {
      // Writing Name[0] and Name[1] requires at least two characters, and every value the setter
      // accepts has exactly two.
      qrCode.Write(this.Name[0]);

      qrCode.Write(this.Name[1]);
    }
    
    public override int GetHashCode()
    {
      int hashcode = this.Name.GetHashCode();

      return hashcode;
    }
    
    public PageEntry Clone()
    {
      PageEntry pino = new PageEntry { Name = this.Name };

      return pino;
    }
  }
