namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm
    {
        /// <summary>The typeOfSearch values of FindScheduleRealities.</summary>
        private static class status_type
        {
            /// <summary>Exact match on start and/or end; the only mode that takes a single bound.</summary>
            public const int CP = 0;
            /// <summary>Entries lying inside the start..end window.</summary>
            public const int Inside = 1;
            /// <summary>Entries whose end falls strictly inside the window.</summary>
            public const int Fixed = 3;
            /// <summary>Entries whose start falls strictly inside the window.</summary>
            public const int Ending = 2;
        }

        /// <summary>What EmployeeTypeColumn holds: an in/out of the centre on its calendar, a
        /// planning on the calendar without an in/out, or a planning on another calendar.</summary>
        private enum EnumEmployeesType
        {
            Permanent = 0,
            External = 1,
            Rotation = 2
        }
    }
}
