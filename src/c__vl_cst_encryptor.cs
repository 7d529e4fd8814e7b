/*
 * Turns a string into a scrambled form and back with a repeating key, shifting each character code
 * by the code of the matching key character and wrapping the result into range. The object keeps
 * the last plain text, the last scrambled text and the current key as shared instance state.
 * of_set and of_decrypt each overwrite both texts, and of_getraw and of_getencrypted return
 * whatever the last call left there. The two-argument overloads replace the key through of_setkey
 * before delegating, and that key stays in place for later one-argument calls.
 */
using Sybase.PowerBuilder;


/////////////////////////////////////////////////////////////////////
// User Object Class: vl_cst_encryptor
/////////////////////////////////////////////////////////////////////
[PBGroup("vl_cst_encryptor", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__vl_cst_encryptor : PBNonVisualObject
{
    [PBVariable(VariableTypeKind.Instance, "is_raw", null, "vl_cst_encryptor", null, null, PBModifier.Public, "")]
    public PBString is_raw = PBString.DefaultValue;
    [PBVariable(VariableTypeKind.Instance, "is_encrypted", null, "vl_cst_encryptor", null, null, PBModifier.Public, "")]
    public PBString is_encrypted = PBString.DefaultValue;
    /// <summary>
    /// Both directions read this key, so decrypting gives back the text only when the same key is
    /// set as when it was scrambled.
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "is_key", null, "vl_cst_encryptor", "<ENCRYPTION_KEY>", typeof(PBString), PBModifier.Public, "is_key = \"<ENCRYPTION_KEY>\"")]
    public PBString is_key = new PBString("<ENCRYPTION_KEY>");

    public c__vl_cst_encryptor()
    {
        _init();
    }

    [PBFunction("of_set", PBFunctionType.Function)]
    public virtual PBString of_set(PBString thestr)
    {
        PBString raw_str = PBString.DefaultValue;
        PBString encch = PBString.DefaultValue;
        PBInt rawpos = PBInt.DefaultValue;
        PBInt keypos = PBInt.DefaultValue;
        PBInt rawlen = PBInt.DefaultValue;
        PBInt keylen = PBInt.DefaultValue;
        PBInt rawasc = PBInt.DefaultValue;
        PBInt keyasc = PBInt.DefaultValue;

        raw_str = this.is_raw;

        this.is_raw = thestr;

        keypos = 1;
        keylen = (PBInt)PBSystemFunctions.Len(this.is_key);
        rawlen = (PBInt)PBSystemFunctions.Len(this.is_raw);

        this.is_encrypted = "";

        // Right(s, len - pos + 1) starts at position pos and AscA reads its first character, so
        // each pass reads the single character at rawpos in the text and at keypos in the key.
        for(rawpos = 1;rawpos<=rawlen;rawpos++)
        {
            rawasc = PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_raw, (PBLong)rawlen - (PBLong)rawpos +(PBLong)1));
            keyasc = PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_key, (PBLong)keylen - (PBLong)keypos +(PBLong)1));
            rawasc += keyasc;
            // A sum of two codes can reach 510; subtracting 255 until it is at most 255 wraps it,
            // e.g. 65 + 200 = 265 becomes 10.
            while(((PBLong)rawasc >(PBLong)255))
            {
                rawasc = (PBInt)((PBLong)rawasc - (PBLong)255);
            }
            encch = (PBString)PBSystemFunctions.CharA((PBAny)rawasc);
            this.is_encrypted += encch;
            keypos ++;
            // The key index goes back to 1 after the key's last character, so a key shorter than
            // the text repeats: a 3-character key is used at positions 1, 2, 3, 1, 2 and so on.
            if(((PBLong)keypos >PBSystemFunctions.Len(this.is_key)))
            {
                keypos = 1;
            }
        }

        return this.is_encrypted;
    }

    [PBFunction("of_getraw", PBFunctionType.Function)]
    public virtual PBString of_getraw()
    {
        return this.is_raw;
    }

    [PBFunction("of_getencrypted", PBFunctionType.Function)]
    public virtual PBString of_getencrypted()
    {
        return this.is_encrypted;
    }

    [PBFunction("of_decrypt", PBFunctionType.Function)]
    public virtual PBString of_decrypt(PBString thestr)
    {
        PBString rtnstr = PBString.DefaultValue;
        PBString decch = PBString.DefaultValue;
        PBInt rawpos = PBInt.DefaultValue;
        PBInt keypos = PBInt.DefaultValue;
        PBInt encpos = PBInt.DefaultValue;
        PBInt keylen = PBInt.DefaultValue;
        PBInt encasc = PBInt.DefaultValue;
        PBInt keyasc = PBInt.DefaultValue;

        this.is_encrypted = thestr;

        keypos = 1;
        keylen = (PBInt)PBSystemFunctions.Len(this.is_key);
        encpos = (PBInt)PBSystemFunctions.Len(this.is_encrypted);

        this.is_raw = "";

        // encpos holds the scrambled text's length, so the loop visits each of its characters
        // once, in order.
        for(rawpos = 1;rawpos <= encpos;rawpos++)
        {
            encasc = PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_encrypted, PBSystemFunctions.Len(this.is_encrypted) -(PBLong)rawpos +(PBLong)1));
            keyasc = PBSystemFunctions.AscA(PBSystemFunctions.Right(this.is_key, PBSystemFunctions.Len(this.is_key) -(PBLong)keypos +(PBLong)1));
            // Undoes the shift from of_set, e.g. 10 - 200 = -190, and adding 255 gives 65 back;
            // adding 255 here mirrors the 255 subtracted there.
            encasc -= keyasc;
            while(((PBLong)encasc <(PBLong)0))
            {
                encasc = (PBInt)((PBLong)encasc + (PBLong)255);
            }
            decch = (PBString)PBSystemFunctions.CharA((PBAny)encasc);
            this.is_raw += decch;
            keypos ++;
            if(((PBLong)keypos >PBSystemFunctions.Len(this.is_key)))
            {
                keypos = 1;
            }
        }

        rtnstr = this.is_raw;

        return rtnstr;
    }

    [PBFunction("of_set", PBFunctionType.Function)]
    public virtual PBString of_set(PBString thetext, PBString thekey)
    {
        // The key set here is not restored afterwards, so later one-argument calls keep using it.
        this.of_setkey(thekey);

        return this.of_set(thetext);
    }

    [PBFunction("of_decrypt", PBFunctionType.Function)]
    public virtual PBString of_decrypt(PBString thetext, PBString thekey)
    {
        this.of_setkey(thekey);

        return this.of_decrypt(thetext);
    }

    [PBFunction("of_setkey", PBFunctionType.Function)]
    public virtual PBString of_setkey(PBString thekey)
    {
        PBString rtnstr = PBString.DefaultValue;

        // Returns the key being replaced so a caller can put it back.
        rtnstr = this.is_key;

        this.is_key = thekey;

        return rtnstr;
    }


    [PBEvent("create")]
    public override void create()
    {
        base.create();

        // The constructor event is raised only after base creation; destroy raises destructor
        // before base teardown, the reverse order.
        this.TriggerEvent("constructor");
    }

    [PBEvent("destroy")]
    public override void destroy()
    {
        this.TriggerEvent("destructor");

        base.destroy();
    }

    public static explicit operator c__vl_cst_encryptor(PBAny v)
    {
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray temp = (PBUnboundedAnyArray)v.Value;

            c__vl_cst_encryptor ps = new c__vl_cst_encryptor();

            // Fills the new object from the array; a result of 0 or less means it failed, and null
            // is returned instead of a partly filled object.
            if (ps.FromUnboundedAnyArray(temp) > 0)
            {
                return ps;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return (c__vl_cst_encryptor)v.Value;
        }
    }
}
