/*
 * Lists four hosting modes: Windows service or console, each with a container variant.
 */
using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public enum ServiceHostingMode
    {
        WindowsService,
        WindowsServiceInContainer,
        Console,
        ConsoleInContainer
    }
}
