// Namespaces the app's files import although no type of this build lives in them; declared here
// so those using directives stay valid.

// Card views (resource helpers)
namespace Vallalor.Babel.Droid.BabelR { }
// GlLoginActivity, GlSettingsActivity: config, hardware and navigator classes are in Vallalor.Babel.Droid
namespace Vallalor.Babel.Droid.Config { }
namespace Vallalor.Babel.Droid.Hardware { }
namespace Vallalor.Babel.Droid.Navigation { }
// MdmShowCylinderDataActivity
namespace Vallalor.Babel.Droid.Utils { }
// GlLoginActivity
namespace Vallalor.Babel.Props { }
namespace Vallalor.Babel.Utility.Update { }
// GlSettingsActivity
namespace Vallalor.Babel.Locales { }
// DeliveryStartPerformanceDataActivity, FillMassProductEnterProcessOrderActivity
namespace Vallalor.Babel.CustomException { }
// DeliverySyncOfflineDeliveryActivity
namespace Vallalor.Babel.BusinessLogic { }
namespace Vallalor.Babel.BusinessLogic.ErrorLog { }
namespace Vallalor.Babel.Messaging { }
