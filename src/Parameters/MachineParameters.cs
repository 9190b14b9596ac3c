/*
 * Holds the settings of a testing machine: serial number, capacity, display units, jack size and
 * area, maximum system pressure, maximum pump speed and four softness values. One constructor
 * takes every value from the caller. The other takes a JackSizes entry, usually one from the
 * static JackList that all instances share, and copies the jack's size, area, default softness
 * values and maximum pump speed. In that case the caller still supplies serial number, capacity,
 * display units and pressure. Nothing in the class checks ranges or cross-checks fields against
 * each other.
 */
using System.Collections.Generic;

namespace Parameters
{
    /// <summary>
    /// This class defines the parameters of the Testing machine itself
    /// This will be copied to the PMAC csv file
    /// </summary>
    public class MachineParameters
    {
        public string SerialNum;
        public double Capacity;
        public string DisplayUnits;

        public string JackSize;
        /// <summary>
        /// Paired with JackSize, but nothing keeps the two in step when the first constructor is
        /// used, so any size label can be given with any area.
        /// </summary>
        public double JackArea;

        public double MaxSysPress;
        public double MaxPumpSpeed;
        /// <summary>
        /// The four softness values are plain numbers copied through. In JackList the valve values
        /// are negative, for example -29.7 and -0.116 for the 30KLBF jack, while pump and plunger
        /// values are positive.
        /// </summary>
        public double PumpSoftness;
        public double PlungerSoftness;
        public double ValveSoftness;
        public double ValveBurstSoftness;


        /// <summary>
        /// Constructor for creating a custom machine parameter instance
        /// </summary>
        /// <param name="serialNum"></param>
        /// <param name="capacity"></param>
        /// <param name="displayUnits"></param>
        /// <param name="jackSize"></param>
        /// <param name="jackArea"></param>
        /// <param name="maxSysPress"></param>
        /// <param name="pumpSoftness"></param>
        /// <param name="plungerSoftness"></param>
        /// <param name="valveSoftness"></param>
        /// <param name="valveBurstSoftness"></param>
        public MachineParameters(string serialNum,
                                double capacity,
                                string displayUnits,
                                string jackSize,
                                double jackArea,
                                double maxSysPress,
                                double pumpSoftness,
                                double plungerSoftness,
                                double valveSoftness,
                                double valveBurstSoftness,
                                double maxPumpSpeed)
        {
            // The parameter order differs from the field order: maxPumpSpeed comes last, after
            // valveBurstSoftness. Because every argument after displayUnits except jackSize is a
            // double, a misplaced positional argument still compiles and silently lands in the
            // wrong field.
            this.SerialNum = serialNum;
            this.Capacity = capacity;
            this.DisplayUnits = displayUnits;
            this.JackSize = jackSize;
            this.JackArea = jackArea;
            this.MaxSysPress = maxSysPress;
            this.PumpSoftness = pumpSoftness;
            this.PlungerSoftness = plungerSoftness;
            this.ValveSoftness = valveSoftness;
            this.ValveBurstSoftness = valveBurstSoftness;
            this.MaxPumpSpeed = maxPumpSpeed;
        }

        /// <summary>
        /// Constructor using default JackSize object
        /// </summary>
        /// <param name="serialNum"></param>
        /// <param name="capacity"></param>
        /// <param name="displayUnits"></param>
        /// <param name="jack"></param>
        /// <param name="maxSysPress"></param>
        public MachineParameters(string serialNum,
                                double capacity,
                                string displayUnits,
                                JackSizes jack,
                                double maxSysPress)
        {
            this.SerialNum = serialNum;
            // Capacity comes from the caller, not from jack.Capacity, so a machine built on the
            // 30KLBF jack can hold a capacity other than 30000.
            this.Capacity = capacity;   
            this.DisplayUnits = displayUnits;

            // For the 30KLBF entry this sets JackSize "30KLBF", JackArea 7.06, PumpSoftness 40.8,
            // PlungerSoftness 4.75 and MaxPumpSpeed 0.5.
            this.JackSize = jack.Size;
            this.JackArea = jack.Area;
            this.PumpSoftness = jack.DefaultPumpSoftness;
            this.PlungerSoftness = jack.DefaultPlungerSoftness;
            this.ValveSoftness = jack.DefaultValveSoftness;
            this.ValveBurstSoftness = jack.DefaultValveBurstSoftness;
            // JackSizes carries no pressure value, so the maximum system pressure always comes
            // from the caller.
            this.MaxSysPress = maxSysPress;
            this.MaxPumpSpeed = jack.MaxPumpSpeed;
        }

        /// <summary>
        /// List of pre-defined machine object; this is not saved as the class will be a static object
        /// </summary>
        public static List<JackSizes> JackList = new List<JackSizes>()
        {
            //Size, Area, Capacity, PumpSoftness, PlungerSoftness, ValveSoftness, ValveBurstSoftness, MaxPumpSpeed,
            new JackSizes("30KLBF", 7.06, 30000, 40.8, 4.75, -29.7, -0.116, 0.5),
            new JackSizes("60KLBF", 15.90, 60000, 75.0, 8.53, -66.9, -0.261, 0.75),
            new JackSizes("100KLBF", 23.75, 100000, 118, 12.6, -75.0, -0.30, 1.0),
            new JackSizes("150KLBF", 38.46, 150000, 200, 21.3, -161.9, -0.632, 2.0),
            new JackSizes("200KLBF", 45.6, 200000, 250, 28.4, -192.0, -0.749, 2.5),
            new JackSizes("300KLBF", 68.18, 300000, 380, 42.7, -287.0, -1.12, 3.0),
            new JackSizes("500KLBF", 130.01, 500000, 635, 71.1, -547.4, -2.13, 3.0),
            new JackSizes("600KLBF", 170.26, 600000, 760, 85.3, -716.9, -2.80, 3.0),
            new JackSizes("675KLBF", 148.48, 675000, 857, 96, -625.18, -2.44, 3.0),
            new JackSizes("1,000KLBF", 333.33, 1000000, 1270, 142, -1403.5, -5.47, 3.0),
            new JackSizes("2,000KLBF", 476.19, 2000000, 2540, 284, -2005.0, -7.82, 3.0)
        };

        /// <summary>
        /// Local class for modeling JackSizes and their parameters
        /// </summary>
        public class JackSizes
        {
            public string Size;
            public double Area;
            /// <summary>
            /// In JackList this is the label's load in pounds-force as a number, for example 100000
            /// for "100KLBF". MachineParameters itself never reads it.
            /// </summary>
            public double Capacity;

            public double DefaultPumpSoftness;
            public double DefaultPlungerSoftness;
            public double DefaultValveSoftness;
            public double DefaultValveBurstSoftness;
            public double MaxPumpSpeed;

            /// <summary>
            /// The arguments are positional and all are doubles after size, so each JackList row
            /// must follow the column order noted above that list. Swapped values would compile and
            /// only show up as wrong machine settings.
            /// </summary>
            public JackSizes(string size,
                             double area,
                             double capacity,
                             double defaultPumpSoftness,
                             double defaultPlungerSoftness,
                             double defaultValveSoftness,
                             double defaultValveBurstSoftness,
                             double maxPumpSpeed)
            {
                this.Size = size;
                this.Area = area;
                this.Capacity = capacity;

                this.DefaultPumpSoftness = defaultPumpSoftness;
                this.DefaultPlungerSoftness = defaultPlungerSoftness;
                this.DefaultValveSoftness = defaultValveSoftness;
                this.DefaultValveBurstSoftness = defaultValveSoftness;
                this.DefaultValveBurstSoftness = defaultValveBurstSoftness;
                this.MaxPumpSpeed = maxPumpSpeed;
            }
        }
    }




}
