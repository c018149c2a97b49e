/*
 * Namespaces that files of the program import without using anything from them.
 */
namespace ObbeDex.Basics { }
namespace ObbeDex.Basics.Extensions { }
namespace ObbeDex.Basics.SessionPlan { }
namespace ObbeDex.Basics.Devices.Sensor { }
namespace ObbeDex.Basics.Serializing { }
namespace ObbeDex.Basics.Reminders { }
namespace ObbeDex.Basics.Modules.Application { }
namespace ObbeDex.Basics.IOManager { }
