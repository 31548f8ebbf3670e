using System;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
	public sealed class GmlIDPropertyValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
	{
		public string Name
		{
			get
			{
				return "id";
			}
		}

		/// <summary>
		/// Gml Id property must start like "OA_" after that it must have GUID which be genereted by system for each object.
		/// </summary>
		public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
		{
			if (extraction.Room.Id == null)
			{
				// Id > If this attribute hasnt entered, raise an error.
				output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.Room));
				// Each failure returns at once, so a room gets at most one id message: missing
				// first, then wrong prefix, then bad GUID.
				return;
			}

			if (!extraction.Room.Id.Value.StartsWith("OA_"))
			{
				// Id > Geçerli başlangıç karakterler yanlışsa hata verir.
				output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Room));
				return;
			}

			string id = extraction.Room.Id.Value;
			// Only the text between the first and second underscore is parsed, so "OA_x_y" is
			// judged on "x" alone.
			string id2 = id.Split('_')[1];
			Guid guid;
			if (!Guid.TryParse(id2, out guid))
			{
				// Id > Değerin GUID formatı doğru değilse hata verir.
				output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(extraction.Room));
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
			{
				this.Validate(extraction.CommonAreaExtractions[i], output);
			}
		}
	}
}
