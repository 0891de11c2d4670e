/*
 * Internal callback receiving an event kind plus search progress arguments.
 */
using System;

namespace Welberix.Search.Core
{
	internal delegate void SearchEngineCallback( CallbackEvent.Enum nEventType, ProgressArgs args );
}
