public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject {
}
