/*
 * Copies the content of a DataManager to and from an XML file, and the cards of one card model to
 * and from a CSV file. Export reads every entity list from DataManager and writes one indented
 * section per kind under a single root element. XML import runs inside a transaction and in import
 * mode: it builds each entity from its element and stores it, moving it to a new id when the file
 * id is already in use. It records file id to stored id in per-kind maps, which cards and links
 * then read to point at the stored rows. CSV import creates a new card model from the first row
 * and adds one card per data row. Any exception during an import rolls back the transaction and is
 * thrown on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Xml;
using Localization;
using Common;
using Kernel;
using Action = Kernel.Action;

namespace Data
{
	/// <summary>
	/// Calls on one instance share the id maps below, which each XML import clears before filling
	/// them again.
	/// </summary>
	public class IEManager
	{
		/// <summary>
		/// The element and attribute names of the XML format. Export and import both use these
		/// constants, so renaming one changes the format both ways, and files written with the old
		/// name no longer import.
		/// </summary>
		private const string XMLTagMain					= "data";
		private const string XMLTagAlerts				= "alerts";
		private const string XMLTagAlert				= "alert";
		private const string XMLTagCards				= "cards";
		private const string XMLTagCard					= "card";
		private const string XMLTagModels				= "cardModels";
		private const string XMLTagModel				= "cardModel";
		private const string XMLTagDocuments			= "documents";
		private const string XMLTagDocument				= "document";
		private const string XMLTagLinks				= "links";
		private const string XMLTagLink					= "link";
		private const string XMLTagLists				= "lists";
		private const string XMLTagList					= "list";
		private const string XMLTagMails				= "mails";
		private const string XMLTagMail					= "mail";
		private const string XMLTagNotes				= "notes";
		private const string XMLTagNote					= "note";
		private const string XMLTagProjects				= "projects";
		private const string XMLTagProject				= "project";
		private const string XMLTagTasks				= "tasks";
		private const string XMLTagTask					= "task";
		private const string XMLTagParams				= "params";
		private const string XMLTagParam				= "param";

		/// <summary>
		/// The item container is nested inside card models, cards and lists alike, so the same
		/// names occur at several depths.
		/// </summary>
		private const string XMLTagItems				= "items";
		private const string XMLTagItem					= "item";
		
		private const string XMLTagModelId				= "modelId";
		private const string XMLTagCardId				= "cardId";
		private const string XMLTagId					= "id";
		private const string XMLTagSourceId				= "sourceId";
		private const string XMLTagTargetId				= "targetId";
		private const string XMLTagName					= "name";
		private const string XMLTagTitle				= "title";
		private const string XMLTagDescription			= "description";
		private const string XMLTagKind					= "kind";
		private const string XMLTagSourceKind			= "sourceKind";
		private const string XMLTagTargetKind			= "targetKind";
		private const string XMLTagKindExtId			= "kindExtId";
		private const string XMLTagPosition				= "position";
		/// <summary>
		/// This is the same text as XMLTagTitle, but it is only written as an attribute of a card
		/// model item. An attribute and a child element with the same name do not clash.
		/// </summary>
		private const string XMLTagInTitle				= "title";
		private const string XMLTagDate					= "date";
		private const string XMLTagCreationTime			= "creationTime";
		private const string XMLTagUpdateTime			= "updateTime";
		private const string XMLTagTime					= "time";
		private const string XMLTagTimeStart			= "startTime";
		private const string XMLTagTimeEnd				= "endTime";
		/// <summary>
		/// XML names are case sensitive, so these capitalised attribute names must match exactly on
		/// import.
		/// </summary>
		private const string XMLTagAlertTime			= "AlertTime";
		private const string XMLTagRepeatMode			= "RepeatMode";
		private const string XMLTagRepeatUnit			= "RepeatUnit";
		private const string XMLTagRepeatValue			= "RepeatValue";
		private const string XMLTagStatus				= "status";
		private const string XMLTagPriority				= "priority";
		private const string XMLTagSender				= "sender";
		private const string XMLTagObject				= "object";
		private const string XMLTagBody					= "body";
		private const string XMLTagFileName				= "filename";
		private const string XMLTagPath					= "path";
		private const string XMLTagValue				= "value";
		private const string XMLTagColor				= "color";

		/// <summary>
		/// Export with two arguments acts only on Xml, Export with a card model only on Csv, the
		/// three-argument Import only on Xml, and the seven-argument Import on both; any other
		/// combination writes or reads nothing.
		/// </summary>
		public enum Format
		{
			Xml,
			Csv
		}

		/// <summary>
		/// Every read and write of entities, links, params, transactions and import mode goes
		/// through this shared manager.
		/// </summary>
		private DataManager			m_DataManager;
		/// <summary>
		/// Only used to build column labels when a CSV file has no header row.
		/// </summary>
		private Translation			m_Translation;

		/// <summary>
		/// Each map goes from an id as written in the file to the id the entity has after it is
		/// stored, one map per section. Cards read _CardModelIdMap, and links read the others
		/// through GetIdMap. Dictionary.Add throws on a second entity with the same file id in a
		/// section, which fails the whole import.
		/// </summary>
		Dictionary<long,long>		_AlertIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_CardIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_CardModelIdMap = new Dictionary<long,long>();
		/// <summary>
		/// Keyed by "fileModelId/fileItemId" and holding the id of the item with the same label in
		/// a matching stored model; for example "3/12" maps to 40. It is filled only for models
		/// that matched a stored one.
		/// </summary>
		Dictionary<string,long>		_CardModelItemIdMap = new Dictionary<string,long>();
		Dictionary<long,long>		_DocumentIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_ListIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_MailIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_NoteIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_ProjectIdMap = new Dictionary<long,long>();
		Dictionary<long,long>		_TaskIdMap = new Dictionary<long,long>();

		/// <summary>
		/// Writes a newline and iLevel tabs before the start tag. The levels are 0 for the root, 1
		/// for a section, 2 for an entity, 3 for its children and 4 for items, so at level 2 the
		/// output is "\n\t\t&lt;alert". Attributes can still be added until the first content is
		/// written.
		/// </summary>
		private void				WriteStartElement( ref XmlTextWriter iXmlFile, string iElement, int iLevel )
		{
			iXmlFile.WriteWhitespace( "\n" );
			for( int i=0; i<iLevel; i++ )
				iXmlFile.WriteWhitespace( "\t" );
			iXmlFile.WriteStartElement( iElement );
		}
		
		/// <summary>
		/// Pass true for elements holding child elements, so the end tag goes on its own indented
		/// line. Pass false for text-only elements, so the end tag follows the text directly.
		/// </summary>
		private void				WriteEndElement( ref XmlTextWriter iXmlFile, int iLevel, bool iNewLine )
		{
			if( iNewLine )
			{
				iXmlFile.WriteWhitespace( "\n" );
				for( int i=0; i<iLevel; i++ )
					iXmlFile.WriteWhitespace( "\t" );
			}
			iXmlFile.WriteEndElement();
		}

		/// <summary>
		/// Writes a text child one level below the given parent level, all on one line. For
		/// example, WriteElement(f, "title", "X", 2) writes "\n\t\t\t&lt;title&gt;X&lt;/title&gt;".
		/// </summary>
		private void				WriteElement( ref XmlTextWriter iXmlFile, string iElement, string iText, int iLevel )
		{
			WriteStartElement( ref iXmlFile, iElement, iLevel+1 );
			iXmlFile.WriteString( iText );
			WriteEndElement( ref iXmlFile, iLevel+1, false );
		}

		/// <summary>
		/// Adds id and both times to the element that is open right now. Every entity writer calls
		/// it right after opening the element, or after its own attributes, and before any child.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref Base iBase )
		{
			// These attributes must be written before any child element or text. XmlTextWriter
			// only accepts attributes while the start tag is still open. Times are written in the
			// round-trip format, which DateTime.Parse reads back whole under any regional setting.
			iXmlFile.WriteAttributeString( XMLTagId, iBase.GetId().ToString() );
			iXmlFile.WriteAttributeString( XMLTagCreationTime, iBase.CreationTime.ToString( "o" ) );
			iXmlFile.WriteAttributeString( XMLTagUpdateTime, iBase.UpdateTime.ToString( "o" ) );
		}

		/// <summary>
		/// Writes the Action part of an entity: base attributes, priority, then the title and
		/// description elements. The first element closes the start tag, so callers write their own
		/// attributes before calling this and only elements after it. Priority goes out by enum
		/// name, which Enum.Parse reads back in ImportXmlAction.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref Action iAction, int iLevel )
		{
			Base					lBase;

			lBase = iAction;
			ExportXml( ref iXmlFile, ref lBase );
			iXmlFile.WriteAttributeString( XMLTagPriority, iAction.Priority.ToString() );
			WriteElement( ref iXmlFile, XMLTagTitle, iAction.Title, iLevel );
			WriteElement( ref iXmlFile, XMLTagDescription, iAction.Description, iLevel );
		}

		/// <summary>
		/// Each alert gets its time, repeat unit by name and repeat value as attributes, then its
		/// Action part; ImportXmlAlerts reads the same names.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Alert> iAlerts )
		{
			WriteStartElement( ref iXmlFile, XMLTagAlerts, 1 );
			Action					lAction;
			foreach( Alert lAlert in iAlerts )
			{
				WriteStartElement( ref iXmlFile, XMLTagAlert, 2 );
				// These attributes must come before ExportXml(Action), which ends the attribute
				// phase by writing elements.
				iXmlFile.WriteAttributeString( XMLTagAlertTime, lAlert.AlertTime.ToString( "o" ) );
				iXmlFile.WriteAttributeString( XMLTagRepeatUnit, lAlert.Unit.ToString() );
				iXmlFile.WriteAttributeString( XMLTagRepeatValue, lAlert.RepeatValue.ToString() );
				lAction = lAlert;
				ExportXml( ref iXmlFile, ref lAction, 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Each model is written as a name element and an items element. Every item carries its
		/// base attributes plus model id, kind, kind ext id, position, in-title flag and colour,
		/// with its label as the element text.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<CardModel> iModels )
		{
			WriteStartElement( ref iXmlFile, XMLTagModels, 1 );
			Base					lBase;
			Base					lBase2;
			foreach( CardModel lModel in iModels )
			{
				WriteStartElement( ref iXmlFile, XMLTagModel, 2 );
				lBase = lModel;
				ExportXml( ref iXmlFile, ref lBase );
				WriteStartElement( ref iXmlFile, XMLTagName, 3 );
				iXmlFile.WriteString( lModel.Name );
				WriteEndElement( ref iXmlFile, 3, false );
				WriteStartElement( ref iXmlFile, XMLTagItems, 3 );
				foreach( CardModelItem lItem in lModel.GetItems() )
				{
					WriteStartElement( ref iXmlFile, XMLTagItem, 4 );
					lBase2 = lItem;
					ExportXml( ref iXmlFile, ref lBase2 );
					// ImportXmlCardModels passes this id to the CardModelItem constructor.
					iXmlFile.WriteAttributeString( XMLTagModelId, lItem.ModelId.ToString() );
					iXmlFile.WriteAttributeString( XMLTagKind, lItem.KindOfItem.ToString() );
					iXmlFile.WriteAttributeString( XMLTagKindExtId, lItem.KindExtId.ToString() );
					iXmlFile.WriteAttributeString( XMLTagPosition, lItem.Position.ToString() );
					// Boolean.ToString gives "True" or "False", which Boolean.Parse reads back on
					// import.
					iXmlFile.WriteAttributeString( XMLTagInTitle, lItem.IsInTitle.ToString() );
					iXmlFile.WriteAttributeString( XMLTagColor, lItem.Color.ToString() );
					iXmlFile.WriteString( lItem.Label );
					WriteEndElement( ref iXmlFile, 4, false );
				}
				WriteEndElement( ref iXmlFile, 3, true );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Each card writes one item per item of its model, in the model's item order. The item
		/// carries the model item's id and times as attributes and the card's value as text, so
		/// import can key each value by that item id.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Card> iCards )
		{
			WriteStartElement( ref iXmlFile, XMLTagCards, 1 );
			Base					lBase;
			Base					lBase2;
			foreach( Card lCard in iCards )
			{
				WriteStartElement( ref iXmlFile, XMLTagCard, 2 );
				lBase = lCard;
				ExportXml( ref iXmlFile, ref lBase );
				// This is the stored id of the model. On import it is mapped through
				// _CardModelIdMap, so the cardModels section must be imported before the cards.
				iXmlFile.WriteAttributeString( XMLTagModelId, lCard.GetModel().GetId().ToString() );
				WriteStartElement( ref iXmlFile, XMLTagDescription, 3 );
				iXmlFile.WriteString( lCard.Description );
				WriteEndElement( ref iXmlFile, 3, false );
				WriteStartElement( ref iXmlFile, XMLTagItems, 3 );
				foreach( CardModelItem lItem in lCard.GetModel().GetItems() )
				{
					WriteStartElement( ref iXmlFile, XMLTagItem, 4 );
					lBase2 = lItem;
					ExportXml( ref iXmlFile, ref lBase2 );
					// The card's value for this model item, looked up by the item id.
					iXmlFile.WriteString( lCard.GetValue( lItem.GetId() ) );
					WriteEndElement( ref iXmlFile, 4, false );
				}
				WriteEndElement( ref iXmlFile, 3, true );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Only the base attributes and the file name are written for a document.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Document> iDocuments )
		{
			WriteStartElement( ref iXmlFile, XMLTagDocuments, 1 );
			Base					lBase;
			foreach( Document lDocument in iDocuments )
			{
				WriteStartElement( ref iXmlFile, XMLTagDocument, 2 );
				lBase = lDocument;
				ExportXml( ref iXmlFile, ref lBase );
				WriteElement( ref iXmlFile, XMLTagFileName, lDocument.FileName, 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Each list writes its kind by name, a name element, and items whose text is the label and
		/// whose id attribute is kept again on import.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<DefinedList> iLists )
		{
			WriteStartElement( ref iXmlFile, XMLTagLists, 1 );
			Base					lBase;
			Base					lBase2;
			foreach( DefinedList lList in iLists )
			{
				WriteStartElement( ref iXmlFile, XMLTagList, 2 );
				lBase = lList;
				ExportXml( ref iXmlFile, ref lBase );
				iXmlFile.WriteAttributeString( XMLTagKind, lList.KindOfList.ToString() );
				WriteStartElement( ref iXmlFile, XMLTagName, 3 );
				iXmlFile.WriteString( lList.Name );
				WriteEndElement( ref iXmlFile, 3, false );
				WriteStartElement( ref iXmlFile, XMLTagItems, 3 );
				foreach( DefinedListItem lItem in lList.GetItems() )
				{
					WriteStartElement( ref iXmlFile, XMLTagItem, 4 );
					lBase2 = lItem;
					ExportXml( ref iXmlFile, ref lBase2 );
					iXmlFile.WriteString( lItem.Label );
					WriteEndElement( ref iXmlFile, 4, false );
				}
				WriteEndElement( ref iXmlFile, 3, true );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// The send time and status must precede the Action part because attributes are no longer
		/// allowed after its elements. Sender, object and body follow as elements.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Mail> iMails )
		{
			WriteStartElement( ref iXmlFile, XMLTagMails, 1 );
			Action					lAction;
			foreach( Mail lMail in iMails )
			{
				WriteStartElement( ref iXmlFile, XMLTagMail, 2 );
				iXmlFile.WriteAttributeString( XMLTagTime, lMail.SendTime.ToString( "o" ) );
				iXmlFile.WriteAttributeString( XMLTagStatus, lMail.Status.ToString() );
				lAction = lMail;
				ExportXml( ref iXmlFile, ref lAction, 2 );
				WriteElement( ref iXmlFile, XMLTagSender, lMail.Sender.ToString(), 2 );
				WriteElement( ref iXmlFile, XMLTagObject, lMail.Object.ToString(), 2 );
				WriteElement( ref iXmlFile, XMLTagBody, lMail.Body.ToString(), 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Notes are written as Base, not Action, so they carry no priority; title and description
		/// are written here directly.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Note> iNotes )
		{
			WriteStartElement( ref iXmlFile, XMLTagNotes, 1 );
			Base					lBase;
			foreach( Note lNote in iNotes )
			{
				WriteStartElement( ref iXmlFile, XMLTagNote, 2 );
				lBase = lNote;
				ExportXml( ref iXmlFile, ref lBase );
				WriteElement( ref iXmlFile, XMLTagTitle, lNote.Title, 2 );
				WriteElement( ref iXmlFile, XMLTagDescription, lNote.Description, 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Status is written first because the Action part that follows ends the attribute phase.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Project> iProjects )
		{
			WriteStartElement( ref iXmlFile, XMLTagProjects, 1 );
			Action					lAction;
			foreach( Project lProject in iProjects )
			{
				WriteStartElement( ref iXmlFile, XMLTagProject, 2 );
				iXmlFile.WriteAttributeString( XMLTagStatus, lProject.Status.ToString() );
				lAction = lProject;
				ExportXml( ref iXmlFile, ref lAction, 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Status, kind, both times in round-trip form and position are all attributes, so all of
		/// them precede the Action part.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<Kernel.Task> iTasks )
		{
			WriteStartElement( ref iXmlFile, XMLTagTasks, 1 );
			Action					lAction;
			foreach( Kernel.Task lTask in iTasks )
			{
				WriteStartElement( ref iXmlFile, XMLTagTask, 2 );
				iXmlFile.WriteAttributeString( XMLTagStatus, lTask.Status.ToString() );
				iXmlFile.WriteAttributeString( XMLTagKind, lTask.Kind.ToString() );
				iXmlFile.WriteAttributeString( XMLTagTimeStart, lTask.StartTime.ToString( "o" ) );
				iXmlFile.WriteAttributeString( XMLTagTimeEnd, lTask.EndTime.ToString( "o" ) );
				iXmlFile.WriteAttributeString( XMLTagPosition, lTask.Position.ToString() );
				lAction = lTask;
				ExportXml( ref iXmlFile, ref lAction, 2 );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Kind strings and ids are written exactly as stored. On import, each id is moved to its
		/// stored id through GetIdMap, keyed by these kind strings.
		/// </summary>
		private void ExportXml( ref XmlTextWriter iXmlFile, ref List<DataManager.Link> iLink )
		{
			WriteStartElement( ref iXmlFile, XMLTagLinks, 1 );
			foreach( DataManager.Link lLink in iLink )
			{
				WriteStartElement( ref iXmlFile, XMLTagLink, 2 );
				iXmlFile.WriteAttributeString( XMLTagSourceKind, lLink.SourceKind );
				iXmlFile.WriteAttributeString( XMLTagSourceId, lLink.SourceId.ToString() );
				iXmlFile.WriteAttributeString( XMLTagTargetKind, lLink.TargetKind );
				iXmlFile.WriteAttributeString( XMLTagTargetId, lLink.TargetId.ToString() );
				iXmlFile.WriteAttributeString( XMLTagStatus, lLink.Status.ToString() );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Each param becomes a childless element holding its name and value as attributes.
		/// </summary>
		private void				ExportXml( ref XmlTextWriter iXmlFile, ref List<DataManager.Param> iParam )
		{
			WriteStartElement( ref iXmlFile, XMLTagParams, 1 );
			foreach( DataManager.Param lParam in iParam )
			{
				WriteStartElement( ref iXmlFile, XMLTagParam, 2 );
				iXmlFile.WriteAttributeString( XMLTagName, lParam.Name );
				iXmlFile.WriteAttributeString( XMLTagValue, lParam.Value );
				WriteEndElement( ref iXmlFile, 2, true );
			}
			WriteEndElement( ref iXmlFile, 1, true );
		}

		/// <summary>
		/// Writes the whole base to one file. Cards come before card models here, but import finds
		/// each section by name, so their order in the file does not matter.
		/// </summary>
		private void				ExportXml( string iFileName,
											   ref List<Alert> iAlerts,
											   ref List<CardModel> iModels,
											   ref List<Card> iCards,
											   ref List<Document> iDocuments,
											   ref List<DefinedList> iLists,
											   ref List<Mail> iMails,
											   ref List<Note> iNotes,
											   ref List<Project> iProjects,
											   ref List<Kernel.Task> iTasks,
											   ref List<DataManager.Link> iLinks,
											   ref List<DataManager.Param> iParams )
		{
			// With a null encoding, XmlTextWriter writes UTF-8. The file is created or
			// overwritten.
			XmlTextWriter				lXmlFile = new XmlTextWriter( iFileName, null );

			lXmlFile.WriteStartDocument();

			// Everything below sits inside the single root element, which ImportXml requires to be
			// the only "data" element.
			WriteStartElement( ref lXmlFile, XMLTagMain, 0 );
			ExportXml( ref lXmlFile, ref iAlerts );
			ExportXml( ref lXmlFile, ref iCards );
			ExportXml( ref lXmlFile, ref iModels );
			ExportXml( ref lXmlFile, ref iDocuments );
			ExportXml( ref lXmlFile, ref iLists );
			ExportXml( ref lXmlFile, ref iMails );
			ExportXml( ref lXmlFile, ref iNotes );
			ExportXml( ref lXmlFile, ref iProjects );
			ExportXml( ref lXmlFile, ref iTasks );
			ExportXml( ref lXmlFile, ref iLinks );
			ExportXml( ref lXmlFile, ref iParams );
			// Puts the closing root tag on its own line.
			lXmlFile.WriteWhitespace( "\n" );
			lXmlFile.WriteEndElement();

			lXmlFile.Close();
		}

		/// <summary>
		/// Writes a header row of item labels, then one row per card with its values in the same
		/// item order, so every column lines up with its label.
		/// </summary>
		private void ExportCsv( string iFileName, ref CardModel iModel, ref List<Card> iCards )
		{
			CSVFile						lCsvFile = new CSVFile( iFileName );
			List<string>				lCols = new List<string>();
			List<CardModelItem>			lItems = iModel.GetItems();

			lCsvFile.OpenWriter();
			foreach( CardModelItem lItem in lItems )
				lCols.Add( lItem.Label );
			lCsvFile.WriteLine( lCols, ';', true );
			foreach( Card lCard in iCards )
			{
				// The column list is reused, so it is cleared before each card's values are
				// collected.
				lCols.Clear();
				foreach( CardModelItem lItem in lItems )
					lCols.Add( lCard.GetValue( lItem.GetId() ) );
				lCsvFile.WriteLine( lCols, ';', true );
			}
			lCsvFile.CloseWriter();
		}

		/// <summary>
		/// Reads back the three attributes written by ExportXml(Base). A missing attribute makes
		/// GetNamedItem return null, so reading its Value throws. Bad text makes Int64.Parse or
		/// DateTime.Parse throw. Either way the import is rolled back.
		/// </summary>
		private void				ImportXmlBase( ref XmlNode iNode, ref Base iBase )
		{
			iBase.SetId( Int64.Parse( iNode.Attributes.GetNamedItem( XMLTagId ).Value ) );
			iBase.CreationTime = DateTime.Parse( iNode.Attributes.GetNamedItem( XMLTagCreationTime ).Value );
			iBase.UpdateTime = DateTime.Parse( iNode.Attributes.GetNamedItem( XMLTagUpdateTime ).Value );
		}

		/// <summary>
		/// Mirrors ExportXml(Action): base attributes, priority by enum name, then title and
		/// description. Other children, such as a mail's sender, are ignored here, so callers read
		/// those themselves.
		/// </summary>
		private void				ImportXmlAction( ref XmlNode iNode, ref Action iAction )
		{
			Base					lBase = iAction;

			ImportXmlBase( ref iNode, ref lBase );
			iAction.Priority = (Action.ActionPriority)Enum.Parse( typeof(Action.ActionPriority), iNode.Attributes.GetNamedItem( XMLTagPriority ).Value );
			foreach( XmlNode lNode in iNode.ChildNodes )
			{
				if( lNode.Name == XMLTagDescription )
					iAction.Description = lNode.InnerText;
				else if( lNode.Name == XMLTagTitle )
					iAction.Title = lNode.InnerText;
			}
		}

		/// <summary>
		/// Every entity importer follows the same pattern: build the entity, keep its file id, and
		/// set the id to -1 if that id already exists before storing. The id after storing is then
		/// mapped from the file id. For example, file id 5 already in the base is stored with -1,
		/// and if it comes back as 17 the map gets 5 → 17.
		/// </summary>
		private void				ImportXmlAlerts( ref XmlNode iNode )
		{
			Alert					lAlert;
			Action					lAction;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lAlert = new Alert();
				lAlert.AlertTime = DateTime.Parse( lNode.Attributes.GetNamedItem( XMLTagAlertTime ).Value );
				lAlert.Unit = (Alert.RepeatUnit)Enum.Parse( typeof(Alert.RepeatUnit), lNode.Attributes.GetNamedItem( XMLTagRepeatUnit ).Value );
				lAlert.RepeatValue = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagRepeatValue ).Value );
				lAction = lAlert;
				ImportXmlAction( ref lNode, ref lAction );
				// This is read after ImportXmlAction, so it is the id from the file.
				lId = lAlert.GetId();
				if( m_DataManager.ExistsAlert( lId ) )
					lAction.SetId( -1 );
				m_DataManager.AddOrUpdateAlert( ref lAlert );
				// Despite its name, lOldId holds the id the alert has after AddOrUpdateAlert.
				lOldId = lAction.GetId();
				_AlertIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Rebuilds each model with its items from the file, then either maps it to a matching
		/// stored model or stores it as a new one.
		/// </summary>
		private void				ImportXmlCardModels( ref XmlNode iNode )
		{
			CardModel				lCardModel;
			CardModelItem			lCardModelItem;
			Base					lBase;
			long					lId;
			long					lOldId;
			long					lModelId;
			XmlNodeList				lNodesList = iNode.ChildNodes;

			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				// The name starts empty and is replaced by the name element, if there is one.
				lCardModel = new CardModel( "" );
				lBase = lCardModel;
				ImportXmlBase( ref lNode, ref lBase );
				
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagName )
						lCardModel.Name = lNode2.InnerText;
					else if( lNode2.Name == XMLTagItems )
					{
						XmlNodeList				lNodesList3 = lNode2.ChildNodes;
						foreach( XmlNode lChildNode3 in lNodesList3 )
						{
							XmlNode				lNode3 = lChildNode3;
							lModelId = Int64.Parse( lNode3.Attributes.GetNamedItem( XMLTagModelId ).Value );
							// The item is built with the model id taken from its own attribute,
							// which is the model's file id.
							lCardModelItem = new CardModelItem( lModelId );
							lBase = lCardModelItem;
							// The item keeps its file id and times. These file item ids are the
							// ones card values refer to.
							ImportXmlBase( ref lNode3, ref lBase );
							lCardModelItem.KindOfItem = (CardModelItem.Kind)Enum.Parse( typeof(CardModelItem.Kind), lNode3.Attributes.GetNamedItem( XMLTagKind ).Value );
							lCardModelItem.KindExtId = Int64.Parse( lNode3.Attributes.GetNamedItem( XMLTagKindExtId ).Value );
							lCardModelItem.Position = Int64.Parse( lNode3.Attributes.GetNamedItem( XMLTagPosition ).Value );
							lCardModelItem.IsInTitle = Boolean.Parse( lNode3.Attributes.GetNamedItem( XMLTagInTitle ).Value );
							lCardModelItem.Label = lNode3.InnerText;
							lCardModelItem.Color = Int32.Parse( lNode3.Attributes.GetNamedItem( XMLTagColor ).Value );
							// Items are added in the order they appear in the file.
							lCardModel.AddItem( lCardModelItem );
						}
					}
				}

				// Models are never duplicated. If an existing model matches according to
				// IsEqualSimple, its id is mapped and nothing is written; its items may have other
				// ids, so each item id is mapped to the one of the item with the same label.
				lId = lCardModel.GetId();
				List<CardModel>			lModels = m_DataManager.GetAllCardModels();
				CardModel				lModel2;
				long					lExistingId = -1;
				foreach( CardModel lModel in lModels )
				{
					lModel2 = lModel;
					if( lCardModel.IsEqualSimple( ref lModel2 ) )
					{
						lExistingId = lModel.GetId();
						break;
					}
				}
				if( lExistingId == -1 )
				{
					// lExistingId is -1 in this branch, so a model with no match is always stored
					// with -1. It does not keep its file id, unlike entities in the other
					// sections.
					lCardModel.SetId( lExistingId );
					m_DataManager.AddOrUpdateCardModel( ref lCardModel );
					lOldId = lCardModel.GetId();
					_CardModelIdMap.Add( lId, lOldId );
				}
				else
				{
					_CardModelIdMap.Add( lId, lExistingId );
					lModel2 = m_DataManager.GetCardModel( lExistingId );
					foreach( CardModelItem lItem in lCardModel.GetItems() )
						_CardModelItemIdMap.Add( lId + "/" + lItem.GetId(), lModel2.GetItemId( lItem.Label ) );
				}
			}
		}

		/// <summary>
		/// Builds each card on its stored model and fills its values from the item elements.
		/// </summary>
		private void				ImportXmlCards( ref XmlNode iNode )
		{
			Card					lCard;
			Base					lBase;
			long					lId;
			long					lOldId;
			long					lCardModelId;
			long					lValueId;
			string					lValue;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			CardModel				lCardModel;

			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lCardModelId = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagModelId ).Value );
				// The key uses the model's file id, taken before the next line replaces it, so
				// that it matches the keys written by ImportXmlCardModels.
				string					lItemKey = lCardModelId + "/";
				// The indexer throws KeyNotFoundException if the model id was not in the
				// cardModels section, which fails the import.
				lCardModelId = _CardModelIdMap[lCardModelId];
				lCardModel = m_DataManager.GetCardModel( lCardModelId );
				lCard = new Card( lCardModel );
				lBase = lCard;
				ImportXmlBase( ref lNode, ref lBase );
				
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagDescription )
						lCard.Description = lNode2.InnerText;
					else if( lNode2.Name == XMLTagItems )
					{
						XmlNodeList				lNodesList3 = lNode2.ChildNodes;
						foreach( XmlNode lNode3 in lNodesList3 )
						{
							// Values are keyed by the item id as it appears in the file, or by the
							// id of the same item in a matching stored model.
							lValueId = Int64.Parse( lNode3.Attributes.GetNamedItem( XMLTagId ).Value );
							if( _CardModelItemIdMap.ContainsKey( lItemKey + lValueId ) )
								lValueId = _CardModelItemIdMap[lItemKey + lValueId];
							lValue = lNode3.InnerText;
							lCard.SetValue( lValueId, lValue );
						}
					}
				}

				// The same id pattern as alerts: an id already in use becomes -1, and the id after
				// storing is mapped.
				lId = lCard.GetId();
				if( m_DataManager.ExistsCard( lId ) )
					lCard.SetId( -1 );
				m_DataManager.AddOrUpdateCard( ref lCard );
				lOldId = lCard.GetId();
				_CardIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Only the file name is read beyond the base attributes.
		/// </summary>
		private void				ImportXmlDocuments( ref XmlNode iNode )
		{
			Document				lDocument;
			Base					lBase;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lDocument = new Document();
				lBase = lDocument;
				ImportXmlBase( ref lNode, ref lBase );
				
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagFileName )
						lDocument.FileName = lNode2.InnerText;
				}

				lId = lDocument.GetId();
				if( m_DataManager.ExistsDocument( lId ) )
					lDocument.SetId( -1 );
				m_DataManager.AddOrUpdateDocument( ref lDocument );
				lOldId = lDocument.GetId();
				_DocumentIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Lists are stored with their kind, name and items. The items keep the ids from the file.
		/// </summary>
		private void				ImportXmlLists( ref XmlNode iNode )
		{
			DefinedList				lList;
			Base					lBase;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;

			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lList = new DefinedList();
				lBase = lList;
				ImportXmlBase( ref lNode, ref lBase );
				// The kind is parsed by name, so it must be one of the names of DefinedList.Kind.
				lList.KindOfList = (DefinedList.Kind)Enum.Parse( typeof(DefinedList.Kind), lNode.Attributes.GetNamedItem( XMLTagKind ).Value );
				
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagName )
						lList.Name = lNode2.InnerText;
					else if( lNode2.Name == XMLTagItems )
					{
						long				lValueId;
						string				lValue;
						XmlNodeList			lNodesList3 = lNode2.ChildNodes;
						foreach( XmlNode lNode3 in lNodesList3 )
						{
							lValueId = Int64.Parse( lNode3.Attributes.GetNamedItem( XMLTagId ).Value );
							lValue = lNode3.InnerText;
							lList.AddItem( lValue, lValueId );
						}
					}
				}

				lId = lList.GetId();
				if( m_DataManager.ExistsList( lId ) )
					lList.SetId( -1 );
				m_DataManager.AddOrUpdateDefinedList( ref lList, true );
				lOldId = lList.GetId();
				_ListIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// ImportXmlAction fills the base fields, priority, title and description first. This loop
		/// then picks the three mail-only elements from the same children.
		/// </summary>
		private void				ImportXmlMails( ref XmlNode iNode )
		{
			Mail					lMail;
			Action					lAction;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lMail = new Mail();
				lAction = lMail;
				ImportXmlAction( ref lNode, ref lAction );
				// The time and status attributes are read after the Action part, but attribute
				// order does not matter when reading.
				lMail.SendTime = DateTime.Parse( lNode.Attributes.GetNamedItem( XMLTagTime ).Value );
				lMail.Status = (Mail.MailStatus)Enum.Parse( typeof(Mail.MailStatus), lNode.Attributes.GetNamedItem( XMLTagStatus ).Value );
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagSender )
						lMail.Sender = lNode2.InnerText;
					else if( lNode2.Name == XMLTagObject )
						lMail.Object = lNode2.InnerText;
					else if( lNode2.Name == XMLTagBody )
						lMail.Body = lNode2.InnerText;
				}
				lId = lMail.GetId();
				if( m_DataManager.ExistsMail( lId ) )
					lMail.SetId( -1 );
				m_DataManager.AddOrUpdateMail( ref lMail );
				lOldId = lMail.GetId();
				_MailIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Notes have no priority attribute, so only ImportXmlBase is used, not ImportXmlAction.
		/// </summary>
		private void				ImportXmlNotes( ref XmlNode iNode )
		{
			Note					lNote;
			Base					lBase;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lNote = new Note();
				lBase = lNote;
				ImportXmlBase( ref lNode, ref lBase );
				XmlNodeList				lNodesList2 = lNode.ChildNodes;
				foreach( XmlNode lNode2 in lNodesList2 )
				{
					if( lNode2.Name == XMLTagDescription )
						lNote.Description = lNode2.InnerText;
					else if( lNode2.Name == XMLTagTitle )
						lNote.Title = lNode2.InnerText;
				}
				lId = lNote.GetId();
				if( m_DataManager.ExistsNote( lId ) )
					lNote.SetId( -1 );
				m_DataManager.AddOrUpdateNote( ref lNote );
				lOldId = lNote.GetId();
				_NoteIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Only the status is read beyond the Action part.
		/// </summary>
		private void				ImportXmlProjects( ref XmlNode iNode )
		{
			Project					lProject;
			Action					lAction;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lProject = new Project();
				lAction = lProject;
				ImportXmlAction( ref lNode, ref lAction );
				lProject.Status = (Project.ProjectStatus)Enum.Parse( typeof(Project.ProjectStatus), lNode.Attributes.GetNamedItem( XMLTagStatus ).Value );
				lId = lProject.GetId();
				if( m_DataManager.ExistsProject( lId ) )
					lProject.SetId( -1 );
				m_DataManager.AddOrUpdateProject( ref lProject );
				lOldId = lProject.GetId();
				_ProjectIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Reads back the attributes ExportXml wrote for a task, each parsed by name or as a
		/// number.
		/// </summary>
		private void				ImportXmlTasks( ref XmlNode iNode )
		{
			Kernel.Task				lTask;
			Action					lAction;
			long					lId;
			long					lOldId;
			XmlNodeList				lNodesList = iNode.ChildNodes;
			
			foreach( XmlNode lChildNode in lNodesList )
			{
				XmlNode				lNode = lChildNode;
				lTask = new Kernel.Task();
				lAction = lTask;
				ImportXmlAction( ref lNode, ref lAction );
				// The status text is parsed with the names of Project.ProjectStatus, so it must be
				// one of them.
				lTask.Status = (Project.ProjectStatus)Enum.Parse( typeof(Project.ProjectStatus), lNode.Attributes.GetNamedItem( XMLTagStatus ).Value );
				lTask.Kind = (Kernel.Task.TaskKind)Enum.Parse( typeof(Kernel.Task.TaskKind), lNode.Attributes.GetNamedItem( XMLTagKind ).Value );
				lTask.StartTime = DateTime.Parse( lNode.Attributes.GetNamedItem( XMLTagTimeStart ).Value );
				lTask.EndTime = DateTime.Parse( lNode.Attributes.GetNamedItem( XMLTagTimeEnd ).Value );
				lTask.Position = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagPosition ).Value );
				lId = lTask.GetId();
				if( m_DataManager.ExistsTask( lId ) )
					lTask.SetId( -1 );
				m_DataManager.AddOrUpdateTask( ref lTask );
				lOldId = lTask.GetId();
				_TaskIdMap.Add( lId, lOldId );
			}
		}

		/// <summary>
		/// Returns the stored id for a file id of the given kind. Only the seven kinds listed are
		/// handled, and any other kind string gives -1. A file id that was not imported throws
		/// KeyNotFoundException. For example, ("Card", 5) returns _CardIdMap[5].
		/// </summary>
		private long				GetIdMap( long iImportId, string iKind )
		{
			long					lId = -1;

			switch( iKind )
			{
				case "Alert":
					lId = _AlertIdMap[iImportId];
					break;
				case "Card":
					lId = _CardIdMap[iImportId];
					break;
				case "Document":
					lId = _DocumentIdMap[iImportId];
					break;
				case "Mail":
					lId = _MailIdMap[iImportId];
					break;
				case "Note":
					lId = _NoteIdMap[iImportId];
					break;
				case "Project":
					lId = _ProjectIdMap[iImportId];
					break;
				case "Task":
					lId = _TaskIdMap[iImportId];
					break;
			}
			return lId;
		}

		/// <summary>
		/// Both ends of each link are moved to their stored ids, so this must run after every
		/// entity section has filled its map. The kind strings are passed on unchanged.
		/// </summary>
		private void				ImportXmlLinks( ref XmlNode iNode )
		{
			string					lSourceType;
			long					lSourceId;
			string					lTargetType;
			long					lTargetId;
			long					lStatus;
			foreach( XmlNode lNode in iNode.ChildNodes )
			{
				lSourceType = lNode.Attributes.GetNamedItem( XMLTagSourceKind ).Value;
				lSourceId = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagSourceId ).Value );
				lSourceId = GetIdMap( lSourceId, lSourceType );
				lTargetType = lNode.Attributes.GetNamedItem( XMLTagTargetKind ).Value;
				lTargetId = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagTargetId ).Value );
				lTargetId = GetIdMap( lTargetId, lTargetType );
				// The status is parsed as a number, so the Status text written on export must be
				// numeric.
				lStatus = Int64.Parse( lNode.Attributes.GetNamedItem( XMLTagStatus ).Value );
				m_DataManager.AddLink( lSourceType, lSourceId, lTargetType, lTargetId, lStatus );
			}
		}

		/// <summary>
		/// Each param is written through SetParamValue under its own name.
		/// </summary>
		private void				ImportXmlParams( ref XmlNode iNode )
		{
			string					lName;
			string					lValue;
			foreach( XmlNode lNode in iNode.ChildNodes )
			{
				lName = lNode.Attributes.GetNamedItem( XMLTagName ).Value;
				lValue = lNode.Attributes.GetNamedItem( XMLTagValue ).Value;
				m_DataManager.SetParamValue( lName, lValue );
			}
		}

		/// <summary>
		/// Clears the maps so that ids from an earlier import cannot leak in. It then loads the
		/// whole file and imports the sections in dependency order: models before cards, and all
		/// entities before links.
		/// </summary>
		private void				ImportXml( string iFileName )
		{
			_AlertIdMap.Clear();
			_CardIdMap.Clear();
			_CardModelIdMap.Clear();
			_CardModelItemIdMap.Clear();
			_DocumentIdMap.Clear();
			_ListIdMap.Clear();
			_MailIdMap.Clear();
			_NoteIdMap.Clear();
			_ProjectIdMap.Clear();
			_TaskIdMap.Clear();
			m_DataManager.StartImportMode();

			XmlTextReader				lXRdr = new XmlTextReader( iFileName );

			lXRdr.XmlResolver = null; // Avoid security check failure for avoiding No DOCTYPE ignored.

			XmlDocument					lXmlDoc = new XmlDocument();
			// With PreserveWhitespace left at false, XmlDocument drops the indentation whitespace,
			// so the child lists below hold only elements.
			lXmlDoc.Load( lXRdr );
			lXRdr.Close();

			XmlNodeList					lNodeList = lXmlDoc.GetElementsByTagName( XMLTagMain );
			// Unless there is exactly one root element with children, nothing is imported, yet
			// import mode still ends normally below.
			if( lNodeList.Count == 1 )
			{
				XmlNode						lRoot = lNodeList.Item( 0 );
				if( lRoot.HasChildNodes )
				{
					XmlNode						lNode;

					// Every section must be present: SelectSingleNode returns null for a missing
					// one, and the handler then throws on it, which rolls back the whole import.
					lNode = lRoot.SelectSingleNode( XMLTagAlerts );
					ImportXmlAlerts( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagModels );
					ImportXmlCardModels( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagCards );
					ImportXmlCards( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagDocuments );
					ImportXmlDocuments( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagLists );
					ImportXmlLists( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagMails );
					ImportXmlMails( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagNotes );
					ImportXmlNotes( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagProjects );
					ImportXmlProjects( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagTasks );
					ImportXmlTasks( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagLinks );
					ImportXmlLinks( ref lNode );
					lNode = lRoot.SelectSingleNode( XMLTagParams );
					ImportXmlParams( ref lNode );
				}
			}
			// This is only reached on success. If an exception escapes, the caller stops import
			// mode and rolls back instead.
			m_DataManager.StopImportMode();
		}

		/// <summary>
		/// Column i goes to model item i. For example, three values against a four-item model fill
		/// the first three items, while five values against it throw ArgumentOutOfRangeException on
		/// the fifth.
		/// </summary>
		private void				AddCard( ref CardModel iCardModel, List<string> iCols )
		{
			Card					lCard = new Card( iCardModel );
			int						i=0;
			List<CardModelItem>		lModelItems = iCardModel.GetItems();

			foreach( string lColValue in iCols )
			{
				lCard.SetValue( lModelItems[i].GetId(), lColValue );
				i++;
			}
			m_DataManager.AddOrUpdateCard( ref lCard );
		}

		/// <summary>
		/// Always creates a new card model named iModelName from the first line, then stores each
		/// remaining line as a card of it. Existing models are never reused.
		/// </summary>
		private void ImportCsv( string iFileName, string iModelName, char iSeparator, bool iWithQuote, bool iWhithHeader )
		{
			CSVFile						lCsvFile = new CSVFile( iFileName );
			CardModel					lModel = new CardModel( iModelName );
			long						lColPosition = 0;
			List<string>				lCols;

			lCsvFile.OpenReader();
			// The first line is read in both cases. With a header it gives the labels; without one
			// it is both the column count and the first card.
			lCols = lCsvFile.GetCols( iSeparator, iWithQuote );
			// Add CardModel.
			if( iWhithHeader )
			{
				foreach( string lCol in lCols )
				{
					// The first column is added with the extra true argument and all others
					// without it.
					if( lColPosition == 0 )
						lModel.AddItem( lCol, true );
					else
						lModel.AddItem( lCol );
					lColPosition++;
				}
				m_DataManager.AddOrUpdateCardModel( ref lModel );
			}
			else
			{
				// Without a header, columns are labelled with the translated text plus their
				// position, for example "Column 0", "Column 1".
				string			lNoEntitle = m_Translation.GetText( Translation.ColumnTxt.Column );
				foreach( string lCol in lCols )
				{
					if( lColPosition == 0 )
						lModel.AddItem( lNoEntitle + " " + lColPosition, true );
					else
						lModel.AddItem( lNoEntitle + " " + lColPosition );
					lColPosition++;
				}
				// The model is stored before the first AddCard, which keys values by the model
				// items' ids.
				m_DataManager.AddOrUpdateCardModel( ref lModel );
				AddCard( ref lModel, lCols );
			}
			// Add Card.
			while( !lCsvFile.EndOfFile() )
			{
				lCols = lCsvFile.GetCols( iSeparator, iWithQuote );
				AddCard( ref lModel, lCols );
			}
			lCsvFile.CloseReader();
		}

		/// <summary>
		/// Keeps the two shared objects for the lifetime of the instance.
		/// </summary>
		public		IEManager( ref DataManager iManager, ref Translation iTranslation )
		{
			m_DataManager = iManager;
			m_Translation = iTranslation;
		}

		/// <summary>
		/// Only Xml is handled here, so another format commits an empty transaction. The purge is
		/// part of the transaction, so a failed import gives the purged rows back.
		/// </summary>
		public void					Import( string iFileName, Format iFormat, bool iPurgeBase )
		{
			// The transaction is opened before the purge, so everything after it belongs to one
			// commit or one rollback.
			m_DataManager.StartTransaction();
			try
			{
				if( iPurgeBase == true )
					m_DataManager.PurgeBase();
				switch( iFormat )
				{
					case Format.Xml:
						ImportXml( iFileName );
						break;
				}
				m_DataManager.CommitTransaction();
			}
			catch( Exception e )
			{
				// Import mode is stopped before the rollback because ImportXml only stops it on
				// success. The exception then goes on to the caller.
				m_DataManager.StopImportMode();
				m_DataManager.RollbackTransaction();
				throw e;
			}
		}

		/// <summary>
		/// Same transaction and rollback handling as the three-argument Import. The CSV parameters
		/// are only used when iFormat is Csv.
		/// </summary>
		public void					Import( string			iFileName,
											Format			iFormat,
											string			iModelName,
											char			iSeparator,
											bool			iWithQuote,
											bool			iWhithHeader,
											bool			iPurgeBase )
		{
			m_DataManager.StartTransaction();
			try
			{
				if( iPurgeBase == true )
					m_DataManager.PurgeBase();
				switch( iFormat )
				{
					case Format.Xml:
						ImportXml( iFileName );
						break;
					case Format.Csv:
						ImportCsv( iFileName, iModelName, iSeparator, iWithQuote, iWhithHeader );
						break;
				}
				m_DataManager.CommitTransaction();
			}
			catch( Exception e )
			{
				m_DataManager.StopImportMode();
				m_DataManager.RollbackTransaction();
				throw e;
			}
		}

		/// <summary>
		/// Writes only the cards of the given model, and only as CSV; Xml writes nothing here.
		/// </summary>
		public void					Export( string iFileName, Format iFormat, CardModel iCardModel )
		{
			List<Card>				lCards =				m_DataManager.GetAllCards( iCardModel );

			switch( iFormat )
			{
				case Format.Csv:
					ExportCsv( iFileName, ref iCardModel, ref lCards );
					break;
			}
		}

		/// <summary>
		/// Every list is read before the format is checked, and outside any transaction. Only Xml
		/// writes a file.
		/// </summary>
		public void					Export( string iFileName, Format iFormat )
		{
			List<Alert>				lAlerts =				m_DataManager.GetAllAlerts();
			List<CardModel>			lCardModels =			m_DataManager.GetAllCardModels();
			List<Card>				lCards =				m_DataManager.GetAllCards();
			List<Document>			lDocuments =			m_DataManager.GetAllDocuments();
			List<DefinedList>		lLists =				m_DataManager.GetAllDefinedList();
			List<Mail>				lMails =				m_DataManager.GetAllMails();
			List<Note>				lNotes =				m_DataManager.GetAllNotes();
			List<Project>			lProjects =				m_DataManager.GetAllProjects();
			List<Kernel.Task>		lTasks =				m_DataManager.GetAllTasks();
			List<DataManager.Link>	lLinks =				m_DataManager.GetAllLinks();
			List<DataManager.Param>	lParams =				m_DataManager.GetAllParams();

			switch( iFormat )
			{
				case Format.Xml:
					ExportXml( iFileName, ref lAlerts, ref lCardModels, ref lCards, ref lDocuments, ref lLists, ref lMails, ref lNotes, ref lProjects, ref lTasks, ref lLinks, ref lParams );
					break;
			}
		}
	}
}
