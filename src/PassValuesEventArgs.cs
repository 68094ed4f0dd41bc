/*
 * Carries data from an event raiser to its handlers: either one of four special-register
 * configuration values or a name, place and age triple. Each constructor fills only the field for
 * the argument it receives and leaves the rest at their defaults, so a handler must read the
 * property that matches the constructor the raiser used. Every property also has a setter, so a
 * handler can change the carried values.
 */
namespace Prod_FT1128Debugger
{
    using System;

    public class PassValuesEventArgs : EventArgs
    {
        #region Private Member

        private String _name;
        private String _place;
        private Int32 _age;

        private ParamStructureDef.S_SpecialRegCfg3 m_sPassSpecialRegCfg3;
        private ParamStructureDef.S_SpecialRegCfg4 m_sPassSpecialRegCfg4;
        private ParamStructureDef.S_SpecialRegCfg m_sPassSpecialRegCfg;
        private ParamStructureDef.S_SpecialRegCfg2 m_sPassSpecialRegCfg2;

        #endregion

        /// <summary>
        /// Leaves every field at its default, so any values must be set afterwards through the
        /// properties.
        /// </summary>
        public PassValuesEventArgs() { }
        /// <summary>
        /// The four configuration constructors are overloads chosen by the argument's type; this
        /// one, for S_SpecialRegCfg3, fills only SpecialParamCfg3.
        /// </summary>
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg3 sMotorParamCfg)
        {
            m_sPassSpecialRegCfg3 = sMotorParamCfg;
        }
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg4 sMotorParamCfg)
        {
            m_sPassSpecialRegCfg4 = sMotorParamCfg;
        }
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg sMotorParamCfg)
        {
            m_sPassSpecialRegCfg = sMotorParamCfg;
        }
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg2 sMotorParamCfg)
        {
            m_sPassSpecialRegCfg2 = sMotorParamCfg;
        }


        /// <summary>
        /// Fills only the name, place and age; all four configuration fields keep their defaults.
        /// </summary>
        public PassValuesEventArgs(String refName, String refPlace, Int32 refAge)
		{
            _name = refName;
            _place = refPlace;
            _age = refAge;
        }


        public ParamStructureDef.S_SpecialRegCfg3 SpecialParamCfg3
        {
            get { return m_sPassSpecialRegCfg3; }
            set { m_sPassSpecialRegCfg3 = value; }
        }

        public ParamStructureDef.S_SpecialRegCfg4 SpecialParamCfg4
        {
            get { return m_sPassSpecialRegCfg4; }
            set { m_sPassSpecialRegCfg4 = value; }
        }

        public ParamStructureDef.S_SpecialRegCfg SpecialParamCfg
        {
            get { return m_sPassSpecialRegCfg; }
            set { m_sPassSpecialRegCfg = value; }
        }

        public ParamStructureDef.S_SpecialRegCfg2 SpecialParamCfg2
        {
            get { return m_sPassSpecialRegCfg2; }
            set { m_sPassSpecialRegCfg2 = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Place
        {
            get { return _place; }
            set { _place = value; }
        }

        public int Age
        {
            get { return _age; }
            set { _age = value; }
        }
    }
}
