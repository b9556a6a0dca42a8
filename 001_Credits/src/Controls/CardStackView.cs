/*
 * Runs a swipeable stack of two recycled card views that show card content one item at a time.
 * Content arrives through NextCardContent: each value is appended to cardContentList and
 * ShowNextCard binds the next unread entry onto the top card. Pan gestures drag and tilt the top
 * card and grow the back card. On release, a long enough drag flies the card off, runs the left or
 * right swipe command with the card's binding context, and recycles that view underneath.
 * topCardIndex, itemIndex and cardDistance are shared between the gesture handlers and the content
 * methods.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;

using Xamarin.Forms;

using Credits.Models;
using Credits.Enums;


namespace Credits.Controls
{
  public class CardStackView : ContentView
  {
    #region Properties

    /// <summary>
    /// Scale of the card waiting underneath; a drag grows it from here toward 1.
    /// </summary>
    private const float BACK_CARD_SCALE = 0.8f;
    private const int ANIM_LENGTH = 250;
    private const float RADIANS_TO_DEGREES = 180f / (float)Math.PI;
    /// <summary>
    /// Largest tilt in radians, reached when a rightward drag spans the full view width; 0.3 rad is
    /// about 17 degrees.
    /// </summary>
    private const float CARD_ROTATION_ADJUSTER = 0.3f;
    /// <summary>
    /// Only two card views exist and they are reused, so topCardIndex is only ever 0 or 1.
    /// </summary>
    private const int NUM_CARDS = 2;

    private int topCardIndex = 0;
    /// <summary>
    /// Drag distance a release must exceed to count as a swipe; it is also the drag at which the
    /// back card reaches full size.
    /// </summary>
    public int CardMoveDistance { get; set; }
    /// <summary>
    /// Horizontal offset of the latest drag; its sign picks the swipe direction in HandleTouchEnd.
    /// </summary>
    private float cardDistance = 0;
    /// <summary>
    /// Runs NUM_CARDS ahead of the content position: Setup adds one per card, so after Setup from 0
    /// it is 2 and ShowNextCard reads slot itemIndex - NUM_CARDS = 0.
    /// </summary>
    private int itemIndex = 0;
    private bool ignoreTouch;
    private bool _isLastCard = false;

    private CardView[] cards = new CardView[NUM_CARDS];
    /// <summary>
    /// Holds every NextCardContent value in arrival order, nulls included.
    /// </summary>
    IList<CardModel> cardContentList = new List<CardModel>();
    #endregion Properties

    #region BindableProperties

    public static readonly BindableProperty SwipedLeftCommandProperty =
      BindableProperty.Create("SwipedLeftCommand", typeof(ICommand), typeof(CardStackView), null, BindingMode.TwoWay);

    public ICommand SwipedLeftCommand
    {
      get { return (ICommand)GetValue(SwipedLeftCommandProperty); }
      set { SetValue(SwipedLeftCommandProperty, value); }
    }

    public static readonly BindableProperty SwipedRightCommandProperty =
      BindableProperty.Create("SwipedRightCommand", typeof(ICommand), typeof(CardStackView), null, BindingMode.TwoWay);

    public ICommand SwipedRightCommand
    {
      get { return (ICommand)GetValue(SwipedRightCommandProperty); }
      set { SetValue(SwipedRightCommandProperty, value); }
    }

    public static readonly BindableProperty ItemsSourceProperty =
      BindableProperty.Create("ItemsSource", typeof(IList), typeof(CardStackView), null, BindingMode.TwoWay, null, OnItemsSourcePropertyChanged);

    public List<CardModel> ItemsSource
    {
      get { return (List<CardModel>)GetValue(ItemsSourceProperty); }
      set
      {
        SetValue(ItemsSourceProperty, value);
        itemIndex = 0;
      }
    }

    public static readonly BindableProperty NextCardContentProperty =
      BindableProperty.Create( "NextCardContent", typeof( CardModel ), typeof( CardStackView ), null, BindingMode.TwoWay, null, OnNextCardContentChanged );

    public CardModel NextCardContent
    {
      get { return ( CardModel ) GetValue( NextCardContentProperty ); }
      set
      {
        SetValue( NextCardContentProperty , value );
      }
    }

    #endregion BindableProperties

    #region BindableProperties Changed Callbacks

    /// <summary>
    /// A null or final item marks the last card only when content has already been shown; the value
    /// is still appended and displayed, so a null arriving first takes the game-over branch of
    /// ShowNextCard instead.
    /// </summary>
    private static void OnNextCardContentChanged( BindableObject bindable , object oldValue , object newValue )
    {
      CardModel cardModel = newValue as CardModel;

      if ( cardModel == null || cardModel.IsFinal )
      {
        if ( ( ( CardStackView ) bindable ).cardContentList.Count > 0 )
        {
          ( ( CardStackView ) bindable )._isLastCard = true;
        }
      }

      ( ( CardStackView ) bindable ).cardContentList.Add( cardModel );
      ( ( CardStackView ) bindable ).ShowNextCard();
    }

    /// <summary>
    /// A null source is ignored; otherwise positions are reset, items are numbered, and Setup
    /// rebuilds the stack.
    /// </summary>
    private static void OnItemsSourcePropertyChanged( BindableObject bindable, object oldValue, object newValue )
    {
      if (newValue == null)
        return;

      ((CardStackView)bindable).itemIndex = 0;
      ((CardStackView)bindable).cardDistance = 0;
      ((CardStackView)bindable).SetSerialNumberInDeckCards();
      ((CardStackView)bindable).Setup();
    }
    #endregion BindableProperties Changed Callbacks
    #region Constructor

    /// <summary>
    /// Both card views fill the whole layout at the origin, and the pan recognizer sits on this
    /// view, so a drag anywhere moves the top card.
    /// </summary>
    public CardStackView()
    {

      RelativeLayout layout = new RelativeLayout ();
      for (int i = 0; i < NUM_CARDS; i++) {
        CardView card  = new CardView ();
        cards[i] = card;

        layout.Children.Add (card , Constraint.Constant (0),
          Constraint.Constant (0), Constraint.RelativeToParent ((parent) => {
            return parent.Width;
          }), Constraint.RelativeToParent ((parent) => {
            return parent.Height;
          })
        );
      }
      this.BackgroundColor = Color.White;
      this.Content = layout;

      PanGestureRecognizer panControl = new PanGestureRecognizer ();
      panControl.PanUpdated += OnPanUpdated;
      GestureRecognizers.Add (panControl);

      Setup ();
    }
    #endregion Constructor
    #region UI thread


    /// <summary>
    /// Each card is lowered in turn, so card 0 ends in front with scale 1 and card 1 behind at
    /// BACK_CARD_SCALE, matching topCardIndex 0; rotation and translation left over from a swipe
    /// are cleared.
    /// </summary>
    private void Setup()
		{
      topCardIndex = 0;
			for (int i = 0; i < NUM_CARDS; i++)
			{
        var cardView = cards[i];
        cardView.IsVisible = true;
        cardView.Scale = GetScale(i);
        cardView.RotateTo(0);
				cardView.TranslateTo(0, -cardView.Y);

        ((RelativeLayout)Content).LowerChild(cardView);

        itemIndex++;
			}
		}

    /// <summary>
    /// While a release animation runs, ignoreTouch is set and the current TotalX is stored, so a
    /// drag that continues afterwards moves the card only by what was added: stored 40 and later
    /// TotalX 100 moves it 60.
    /// </summary>
    private void OnPanUpdated (object sender, PanUpdatedEventArgs e)
    {
      switch (e.StatusType)
      {
        case GestureStatus.Canceled:
          break;
        case GestureStatus.Started:
          HandleTouchStart();
          break;
        case GestureStatus.Running:
          if (ignoreTouch)
          {
            panOffsetX = (float)e.TotalX;
            break;
          }

          if (panOffsetX != 0)
            HandleTouch((float)e.TotalX - panOffsetX);
          else
            HandleTouch((float)e.TotalX);
          break;
        case GestureStatus.Completed:
          panOffsetX = 0;
          HandleTouchEnd();
          break;
      }
    }

    public void HandleTouchStart()
    {
      cardDistance = 0;
    }

    float panOffsetX = 0;
    /// <summary>
    /// With Width 400 and diffX 200, the tilt is 0.3 * 0.5 = 0.15 rad, about 8.6 degrees; with
    /// CardMoveDistance 100 and a drag of 50, the back card scales to 0.8 + 0.5 * 0.2 = 0.9, capped
    /// at 1.
    /// </summary>
    public void HandleTouch(float diffX)
    {
      try
      {
        var topCard = cards[topCardIndex];
        var backCard = cards[PrevCardIndex(topCardIndex)];

        if (topCard.IsVisible)
        {
          topCard.TranslationX = diffX;
          var rot = (float)(CARD_ROTATION_ADJUSTER * Math.Min(diffX / Width, 1));
          topCard.Rotation = rot * RADIANS_TO_DEGREES;
          cardDistance = diffX;
        }


        if (backCard.IsVisible)
          backCard.Scale = Math.Min(BACK_CARD_SCALE + Math.Abs(cardDistance / CardMoveDistance * (1 - BACK_CARD_SCALE)), 1f);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Touch input is ignored until the animations finish.
    /// </summary>
    public async void HandleTouchEnd()
    {
      ignoreTouch = true;
      var topCard = cards[topCardIndex];
      var backCard = cards[PrevCardIndex(topCardIndex)];

      // A swipe needs the drag past CardMoveDistance and either uploaded content on the top card
      // or the last card showing; otherwise the card springs back.
      if (Math.Abs((int)cardDistance) > CardMoveDistance
        && (topCard.ViewState == ECardViewState.ContentUploaded || _isLastCard))
      {
        //moves the card away
        await topCard.TranslateTo(cardDistance > 0 ? Width : -Width, 0, 125, Easing.SpringOut);

        topCard.IsVisible = false;

        if (cardDistance > 0)
        {
          // A positive distance is a rightward swipe.
          SwipedRightCommand?.Execute(topCard.BindingContext);
        }
        else if (SwipedLeftCommand != null)
        {
          SwipedLeftCommand.Execute(topCard.BindingContext);
        }

        try
        {
          // Runs after the command, so the swiped view is recycled to the back only once its
          // binding context has been handed out.
          MoveTopCardToBackSide();
        }
        catch (Exception) { }
      }
      else
      {
        // Returns the top card to the origin untilted and shrinks the back card again, all at
        // once.
        await Task.WhenAll(
          topCard.TranslateTo(-topCard.X, -topCard.Y, ANIM_LENGTH, Easing.SpringOut),
          topCard.RotateTo(0, ANIM_LENGTH, Easing.SpringOut), 
          backCard.ScaleTo(BACK_CARD_SCALE, ANIM_LENGTH, Easing.SpringOut)
        );
      }

      try
      {
        // backCard was picked before any recycling, so after a swipe it is the new top card; if
        // the drag left it below full size it grows to 1 here.
        if (cards.First().Scale != 1 && cards.Last().Scale != 1)
        {
          backCard.ScaleTo(1, ANIM_LENGTH);
        }
        // for last blank scale
        else if (itemIndex - NUM_CARDS == ItemsSource.Count() - 1)
        {
          topCard.ScaleTo(1, ANIM_LENGTH);
          backCard.ScaleTo(1, ANIM_LENGTH);
        }
      }
      catch (Exception) { }
      ignoreTouch = false;
    }
    #endregion UI-thread

    /// <summary>
    /// Reads slot itemIndex - NUM_CARDS; itemIndex advances only on the normal path, so the last
    /// and null cases keep reading the same slot.
    /// </summary>
    private void ShowNextCard()
    {
      CardView topCard = cards[topCardIndex];
      CardView backCard = cards[PrevCardIndex(topCardIndex)];

      // A null entry ends the deck: the top card shows the game-over state with no content and the
      // back card is hidden.
      if (cardContentList[itemIndex - NUM_CARDS] == null)
      {
        topCard.ViewState = ECardViewState.GameOver;
        topCard.BindingContext = null;
        backCard.IsVisible = false;
        return;
      }
    
      topCard.BindingContext = cardContentList[itemIndex - NUM_CARDS];
      topCard.CardQuestion = cardContentList[itemIndex - NUM_CARDS]?.Question.QuestionText;
      topCard.Background = cardContentList[itemIndex - NUM_CARDS]?.Question.BackgroundColor;

      // The last card has nothing behind it, so the back view is hidden.
      if (_isLastCard)
      {
        backCard = cards[PrevCardIndex(topCardIndex)];
        backCard.IsVisible = false;
        return;        
      }

      backCard.ViewState = ECardViewState.Loading;
      topCard.IsVisible = true;
      itemIndex++;
    }

    //takes the top card and loads it below
    void MoveTopCardToBackSide()
    {
      // The last card is not recycled; it stays hidden after flying off.
      if (_isLastCard)
        return;

      var cardView = cards[topCardIndex];
      cardView.CardQuestion = null;
      // The top index moves before the view is lowered, so the other card becomes the top one.
      topCardIndex = NextCardIndex( topCardIndex );
      ((RelativeLayout)Content).LowerChild(cardView);
      cardView.Scale = BACK_CARD_SCALE;
      cardView.RotateTo(0);
      cardView.TranslateTo(0, -cardView.Y);
      cardView.IsVisible = true;
    }

    /// <summary>
    /// With two cards, both this and PrevCardIndex return the other index.
    /// </summary>
    int NextCardIndex(int topIndex)
    {
      return topIndex == 0 ? 1 : 0;
    }

    int PrevCardIndex(int topIndex)
    {
      return topIndex == 0 ? 1 : 0;
    }
    float GetScale(int index)
    {
      return index == topCardIndex ? 1 : BACK_CARD_SCALE;
    }

    /// <summary>
    /// Numbers items from 1 by position, keeping any nonzero number already set; the counter still
    /// advances, so a third item with 0 gets 3.
    /// </summary>
    void SetSerialNumberInDeckCards()
    {
      int serialNumber = 1;
      foreach (CardModel cardItem in ItemsSource)
      {
        if (cardItem.SerialNumberInDeckCards == 0)
          cardItem.SerialNumberInDeckCards = serialNumber;
        serialNumber++;
      }
    }
  }
}
