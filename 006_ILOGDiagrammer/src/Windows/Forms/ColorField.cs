/*
 * Spin box that edits one 0–255 channel, chosen by ColorComponentType, of the color held by a
 * ColorSelectionModel. Model changes update the box, and box edits or leaving the field write the
 * scaled component back into the model. A shared flag keeps the two directions from triggering
 * each other.
 */
namespace ILOG.Diagrammer.Windows.Forms {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.ComponentModel;
  internal class ColorField:NumericUpDown {
    private bool _updatingModel;
    private ColorSelectionModel _model = new ColorSelectionModel();
    private ColorComponentType _colorComponentType = ColorComponentType.Red;
    public ColorField() {
      this.Maximum = 255;
      this.ValueChanged += new EventHandler(this.OnValueChanged);
      this.Leave += new EventHandler(this.OnFocusChanged);
      this.Enter += new EventHandler(this.OnFocusEnter);
    }
    [ DefaultValue(ColorComponentType.Red)]
    public ColorComponentType ColorComponentType {
      get {
        return this._colorComponentType;
      }
      set {
        this._colorComponentType = value;
        this.UpdateValue();
      }
    }
    public new byte Value {
      get {
        return Decimal.ToByte(base.Value);
      }
      set {
        base.Value = value;
      }
    }
    public ColorSelectionModel ColorSelectionModel {
      get {
        return this._model;
      }
      set {
        if (this._model != null) {
          this._model.ColorChanged -= new EventHandler(this.OnColorSelectionModelChanged);
        }
        this._model = value;
        if (this._model != null) {
          this._model.ColorChanged += new EventHandler(this.OnColorSelectionModelChanged);
        }
        this.UpdateValue();
      }
    }
    protected void OnColorSelectionModelChanged(object sender,EventArgs args) {
      this.UpdateValue();
    }
    protected void UpdateValue() {
      // Setting base.Value raises ValueChanged, which would write back to the model; the flag
      // stops that echo.
      if (this._updatingModel) {
        return ;
      }
      this._updatingModel = true;
      float f = this._model.Color.GetColorComponent(this._colorComponentType);
      // The component is scaled to 0–255 and truncated, so 0.5 becomes 127, not 128.
      base.Value = ((int)(f * 255.0f));
      this._updatingModel = false;
    }
    private void OnValueChanged(object sender,EventArgs e) {
      if (this._updatingModel) {
        return ;
      }
      this._updatingModel = true;
      float f = Decimal.ToByte(base.Value) ;
      if (f<0) {
        f = 0;
      }
      if (f>255) {
        f = 255;
      }
      // The byte is scaled back down, so 127 becomes about 0.498. Assigning the new color raises
      // ColorChanged, and the set flag keeps that from re-entering UpdateValue.
      GenericColor genericColor = this._model.Color.SetColorComponent(this._colorComponentType,f / 255.0f) ;
      this._model.Color = genericColor;
      this._updatingModel = false;
    }
    private void OnFocusChanged(object sender,EventArgs e) {
      // Leaving the field pushes the current value into the model again.
      this.OnValueChanged(sender,e);
    }
    private void OnFocusEnter(object sender,EventArgs e) {
      // Selects the whole text on entry so that typing replaces the value.
      this.Select(0,this.Text.Length);
    }
  }
}
