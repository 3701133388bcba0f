/*
 * Supplies paired predicates that return true for any control except one fixed group box on the
 * form, each pair tied to a different group. Each check compares only the Name property, so the
 * group itself and any other control with the same name both yield false. The RadGroupBox and
 * Control overloads in each pair give identical answers.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;
using Action = System.Action;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : RadForm
    {
        /// <summary>
        /// Returns false only when x's name equals gBOrdersConfig's name. String != is ordinal and
        /// case-sensitive, so a name that differs only in letter case counts as a different
        /// control.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy(RadGroupBox x)
        {
            return x.Name != gBOrdersConfig.Name;
        }

        /// <summary>
        /// Takes the general Control type so any child control can be tested. A call with a
        /// RadGroupBox argument binds to the more specific overload above, with the same result.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy(Control x)
        {
            return x.Name != gBOrdersConfig.Name;
        }

        /// <summary>
        /// Same test as the first pair, but the excluded name is gBProductsConfiguration's. The
        /// numbers 2 through 12 only change which group is skipped.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy2(RadGroupBox x)
        {
            return x.Name != gBProductsConfiguration.Name;
        }
        private bool ZwracajWszystkoOproczGrupy2(Control x)
        {
            return x.Name != gBProductsConfiguration.Name;
        }

        private bool ZwracajWszystkoOproczGrupy3(RadGroupBox x)
        {
            return x.Name != gBInvoiceOrReceipt.Name;
        }
        private bool ZwracajWszystkoOproczGrupy3(Control x)
        {
            return x.Name != gBInvoiceOrReceipt.Name;
        }

        private bool ZwracajWszystkoOproczGrupy4(RadGroupBox x)
        {
            return x.Name != gBProductParameters.Name;
        }
        private bool ZwracajWszystkoOproczGrupy4(Control x)
        {
            return x.Name != gBProductParameters.Name;
        }

        private bool ZwracajWszystkoOproczGrupy5(RadGroupBox x)
        {
            return x.Name != gBSendInvoicesFromSubiekt.Name;
        }
        private bool ZwracajWszystkoOproczGrupy5(Control x)
        {
            return x.Name != gBSendInvoicesFromSubiekt.Name;
        }

        /// <summary>
        /// Example: passing gBBackupDatabase itself returns false, while passing gBAllegro returns
        /// true.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy6(RadGroupBox x)
        {
            return x.Name != gBBackupDatabase.Name;
        }
        private bool ZwracajWszystkoOproczGrupy6(Control x)
        {
            return x.Name != gBBackupDatabase.Name;
        }

        private bool ZwracajWszystkoOproczGrupy7(RadGroupBox x)
        {
            return x.Name != gBAllegro.Name;
        }
        private bool ZwracajWszystkoOproczGrupy7(Control x)
        {
            return x.Name != gBAllegro.Name;
        }

        private bool ZwracajWszystkoOproczGrupy8(RadGroupBox x)
        {
            return x.Name != gBSendWarehousesQuantity.Name;
        }
        private bool ZwracajWszystkoOproczGrupy8(Control x)
        {
            return x.Name != gBSendWarehousesQuantity.Name;
        }

        private bool ZwracajWszystkoOproczGrupy9(RadGroupBox x)
        {
            return x.Name != gBProductsImportConfiguration.Name;
        }
        private bool ZwracajWszystkoOproczGrupy9(Control x)
        {
            return x.Name != gBProductsImportConfiguration.Name;
        }

        private bool ZwracajWszystkoOproczGrupy10(RadGroupBox x)
        {
            return x.Name != gBCustomers.Name;
        }
        private bool ZwracajWszystkoOproczGrupy10(Control x)
        {
            return x.Name != gBCustomers.Name;
        }

        /// <summary>
        /// The group's Name is read on every call, so renaming gbMarketPlaceConfiguration at run
        /// time changes which control is excluded.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy11(RadGroupBox x)
        {
            return x.Name != gbMarketPlaceConfiguration.Name;
        }
        private bool ZwracajWszystkoOproczGrupy11(Control x)
        {
            return x.Name != gbMarketPlaceConfiguration.Name;
        }

        /// <summary>
        /// Last pair of the set. To exclude another group, add a numbered pair that compares
        /// against that group's Name in the same way.
        /// </summary>
        private bool ZwracajWszystkoOproczGrupy12(RadGroupBox x)
        {
            return x.Name != gBSendParcels.Name;
        }
        private bool ZwracajWszystkoOproczGrupy12(Control x)
        {
            return x.Name != gBSendParcels.Name;
        }
    }
}
