/*
 * Supplies a fixed two-string array through a property.
 */
namespace DevExpress.UserSkins.Dorrinex {
    public class StandardSkin {
        public StandardSkin() {
        }
        /// <summary>
        /// Each read returns a new array instance.
        /// </summary>
        public string[] SkinInfo1 { get { return new string[] { "Dorrinex", "dorrinex."  }; } }
    }
}
