/*
 * Shows, inside panel1, a list of every parameter the device exposes under the given indexes.
 * Initialize runs the base setup, collects the parameters through the index-parameter manager,
 * then creates a ParameterListControl with an IndexListController, fills it and docks it into the
 * panel.
 */
using System.Collections.Generic;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Engineering;

namespace Lanrovel.Gui.MotionParameterList
{
    public partial class MotionParameterListControl : MotionBaseControl
    {
        private IIndexParameterManager indexParameterManager;

        [Dependency]
        public IIndexParameterManager IndexParameterManager
        {
            get
            {
                // The manager is resolved lazily: the first read calls
                // SystemManager.InjectServices on this control, then returns whatever the field
                // holds afterwards.
                if (indexParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return indexParameterManager;
            }

            set => indexParameterManager = value;
        }

        public MotionParameterListControl()
        {
            this.InitializeComponent();
        }

        public override void Initialize(IMotionControlHandler motionControlHandler, System.Collections.ObjectModel.Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            base.Initialize(motionControlHandler, indexList, motionMenuDescription);

            // This must come before the list control is built, because FillList takes the
            // collected parameters as they are at this point.
            var parameters = this.GetParameters(motionControlHandler.Device, indexList);

            IParameterListController parameterListController = new IndexListController();
            ParameterListControl parameterListControl = new ParameterListControl();
            parameterListControl.Initialize(parameterListController);
            parameterListControl.FillList(parameters);
            this.panel1.Controls.Add(parameterListControl);
            parameterListControl.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private IEnumerable<IParameter> GetParameters(IDevice device, IEnumerable<int> indexList)
        {
            List<IParameter> parameters = new List<IParameter>();
            foreach (var index in indexList)
            {
                // Every subindex from 0 to 255 is probed, so two indexes cost 512 lookups; an
                // empty index list yields an empty result.
                for (int subIndex = 0; subIndex < 256; subIndex++)
                {
                    var indexParameter = this.IndexParameterManager.GetIndexParameter(device, index, subIndex);
                    // Lookups that return null are skipped, and a parameter returned for several
                    // index/subindex pairs is added only once, where it first appears.
                    if (indexParameter != null && !parameters.Contains(indexParameter))
                    {
                        parameters.Add(indexParameter);
                    }
                }
            }

            return parameters;
        }
    }
}
