/*
 * Pairs one CssBox with one CssBlock, set once by the constructor and returned as given by two
 * getters.
 */
using DSkin.Html.Core.Entities;
using DSkin.Html.Core.Dom;
using DSkin.Html.Core.Utils;

namespace Html.Styling
{
    sealed class StyledBox {
        readonly CssBox box;
        readonly CssBlock block;

        /// <summary>
        /// Arguments are stored without null checks.
        /// </summary>
        public StyledBox(CssBox box, CssBlock block) {
            this.box = box;
            this.block = block;
        }

        public CssBox GetBox() {
            return box;
        }

        public CssBlock GetBlock() {
            return block;
        }
    }
}
