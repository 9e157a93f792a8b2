// Stand-ins for outside SDKs that files import and of which nothing is used. A namespace exists in an
// assembly only through a type, so each holds one internal marker and nothing else.
namespace SimpleJSON { class Imported { } }
namespace GameAnalyticsSDK { class Imported { } }
namespace Facebook.Unity { class Imported { } }
namespace GAF { class Imported { } }
namespace GAF.Core { class Imported { } }
namespace GAF.Assets { class Imported { } }
namespace GAF.Enums { class Imported { } }
namespace GAF.Events.Queue { class Imported { } }
namespace SolredexInteractive { class Imported { } }
namespace ExtensionMethods { class Imported { } }
