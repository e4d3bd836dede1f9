using UnityEngine;

namespace AC
{

	/** This script is a component for ArrangingPuzzlePeice that makes them save their position, so that the player's progress is retained between game plays. */
	[RequireComponent (typeof (ArrangingPuzzlePiece))]
	public class RememberArrangingPuzzlePiece : Remember
	{

		/**
		 * <summary>Serialises appropriate GameObject values into a string.</summary>
		 * <returns>The data, serialised as a string</returns>
		 */
		public override string SaveData ()
		{
			ArrangingPuzzlePieceData data = new ArrangingPuzzlePieceData ();
			// The ID and save-prevention flag are set here, and the piece then adds only its own
			// fields.
			data.objectID = constantID;
			data.savePrevented = savePrevented;

			data = GetComponent <ArrangingPuzzlePiece>().SaveData (data);

			return Serializer.SaveScriptData <ArrangingPuzzlePieceData> (data);
		}


		/**
		 * <summary>Deserialises a string of data, and restores the GameState to represent it.</summary>
		 * <param name = "stringData">The data, serialised as a string</param>
		 */
		public override void LoadData (string stringData)
		{
			ArrangingPuzzlePieceData data = Serializer.LoadScriptData <ArrangingPuzzlePieceData> (stringData);
			// With no deserialised data, nothing changes, including the save-prevention flag.
			if (data == null) return;
			SavePrevented = data.savePrevented;
			// The flag is restored before this check, so a piece whose saving is prevented keeps
			// that setting while its position stays as it is.
			if (savePrevented) return;

			GetComponent <ArrangingPuzzlePiece>().LoadData (data);
		}

	}


	/**
	 * A data container used by the RememberArrangingPuzzlePiece script.
	 */
	[System.Serializable]
	public class ArrangingPuzzlePieceData : RememberData
	{

		/** The index of the current slot the piece is in */
		public int currentSlot;
		/** The X position of the piece in its original location */
		public float originalPositionX;
		/** The Y position of the piece in its original location */
		public float originalPositionY;
		/** The Z position of the piece in its original location */
		public float originalPositionZ;
		
		/**
		 * The default Constructor.
		 */
		public ArrangingPuzzlePieceData () { }

	}
	
}
