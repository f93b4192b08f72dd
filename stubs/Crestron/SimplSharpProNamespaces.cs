// Stand-in for the Crestron control processor's SIMPL# / SIMPL+ runtime: the SIMPL# Pro namespaces
// that the user module names in its using lines but takes no type from. An empty namespace does not
// reach another assembly, so the user module's project compiles this file in as well.
namespace Crestron.SimplSharpPro { }
namespace Crestron.SimplSharpPro.CrestronThread { }
namespace Crestron.SimplSharpPro.Diagnostics { }
namespace Crestron.SimplSharpPro.DeviceSupport { }
namespace Crestron.SimplSharpPro.UI { }
