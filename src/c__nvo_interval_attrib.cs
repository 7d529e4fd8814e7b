using Sybase.PowerBuilder;

/// <summary>
/// Companion object of nvo_interval. The application holds a global of this type
/// (traveller.nvo_interval_attrib); no code uses any member of it.
/// </summary>
[PBGroup("nvo_interval_attrib", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__nvo_interval_attrib : PBNonVisualObject
{
    public c__nvo_interval_attrib()
    {
    }

}
