/*
 * Shared enumerations for access rights and roles, communication and connection results, component
 * kinds, shapes, sides, variable categories and week days.
 */
using System;

namespace ObdeNia
{
    /// <summary>
    /// Each value is a power of two so rights can be combined bitwise. For example, UserRead |
    /// UserWrite = 12.
    /// </summary>
    [Flags]
    public enum AccessRightsEnum : short
    {
        ProjectantRead = 1,
        ProjectantWrite = 2,
        UserRead = 4,
        UserWrite = 8,
        ServiceRead = 16,
        ServiceWrite = 32
    }

    public enum AccessRole { Architect, Service, User }

    public enum CommunicationError
    {
        None,
        Pass,
        Error,
        BadResponse,
        ProjectFileNotDownloaded,
        VariableWasNotSet,
        UnAuthorized,
        HttpNotFound,
        ServerRefusedRequest,
        TerrariumOffline
    }

    public enum ComponentClass { Driver, Device, Widget, Room, External, Web }

    public enum ConnectionStatus { Ok, MasterError, NetworkError, Error }

    public enum NavigationDirection { Previous, Next }

    public enum OperationStatus { Passed, Failed }

    public enum Shapes { Square, Ellipse, Triangle }

    public enum Sides { Down, Up, Left, Right }

    /// <summary>
    /// The @ prefix allows global to be used as a member name.
    /// </summary>
    public enum VariableCategory { driver, calendar, room, person, device, @global, external }

    /// <summary>
    /// The byte values 0-7 index WeekCalendar.Days, and Extra is the eighth day.
    /// </summary>
    public enum WeekDays : byte { Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, Extra }
}
